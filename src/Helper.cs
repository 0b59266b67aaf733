using System.IO;
using System.Xml.Serialization;

[System.Serializable]
public class Helper {
	public static object LoadXML (object data, string name) {
		// The data files lie in Resources beside the build.
		using (StreamReader reader = new StreamReader(Path.Combine(System.AppContext.BaseDirectory, "Resources", name + ".xml"))) {
			return new XmlSerializer(data.GetType()).Deserialize(reader);
		}
	}
}
