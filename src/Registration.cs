using System;
using System.Net.NetworkInformation;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using System.Collections;
using System.Collections.Generic;

[Serializable()]
public class DataReg
{
	public string[] labels;
}

[Serializable()]
public class Registration : MonoBehaviour
{
	public int nextLevel = 1;

	public bool debug;

	private DataReg data;

	public DesignSizes forScreen;

	public GUIStyle title;

	public GUIStyle body;

	public GUIStyle answer;

	public GUIStyle test;

	public Vector2 buttonPos;

	public GUIStyle fields;

	public Vector2 fieldPos;

	public Vector2 macAddressPos;

	public Vector2 hashPos;

	public Vector2 errorPos;

	public string macAddress;

	private bool lock_CopyProtection;

	public bool show = true;

	public float alpha;

	public string field1;

	public string field2;

	public string field3;

	public string field4;

	public string hash;

	public bool showPhoneActivation;

	[NonSerialized()]
	public static int answerCode = -1;

	[NonSerialized()]
	public static List<NetworkInterfaceType> networkInterfaceTypes;

	[NonSerialized()]
	public static string SERIAL_INFO_URL = "https://serials.example/serial.php";

	[NonSerialized()]
	public static string GAME_CODE = "schwebebahn_test";

	[NonSerialized()]
	public static string PREF_SERIAL_KEY = "SCHWEBEBAHN_SERIAL";

	[NonSerialized()]
	public static string PREF_HASH_KEY = "SCHWEBEBAHN_HASH";

	[NonSerialized()]
	public static string PREF_ACTIVATION_KEY = "SCHWEBEBAHN_ACTIVATION";

	[NonSerialized()]
	public static string SALT = "SALT_PLACEHOLDER";

	[NonSerialized()]
	public static int MIN_MAC_ADDR_LENGTH = 12;

	public virtual void Start()
	{
		macAddress = getMacAddress();
		if (debug)
		{
			UnityEngine.PlayerPrefs.DeleteKey(PREF_SERIAL_KEY);
			UnityEngine.PlayerPrefs.DeleteKey(PREF_HASH_KEY);
			debug = false;
		}
		data = LoadText();
		if (checkSerial())
		{
			Application.LoadLevel(nextLevel);
			return;
		}
		alpha = 0f;
		answerCode = -1;
	}

	public virtual DataReg LoadText()
	{
		PlayerProfile profile = Savegame.GetProfile();
		string filename = RuntimeServices.op_Addition("Registration_", (object)profile.language);
		return Helper.LoadXML(new DataReg(), filename) as DataReg;
	}

	public virtual IEnumerator CopyProtection()
	{
		if (lock_CopyProtection)
		{
			yield break;
		}
		lock_CopyProtection = true;
		string serial = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(field1, field2), field3), field4);
		serial = serial.Substring(0, Mathf.Min(16, serial.Length)).Trim().ToLower();
		hash = hash.Substring(0, Mathf.Min(40, hash.Length)).Trim().ToLower();
		if (showPhoneActivation)
		{
			UnityEngine.PlayerPrefs.SetString(PREF_SERIAL_KEY, serial);
			UnityEngine.PlayerPrefs.SetString(PREF_HASH_KEY, hash);
			if (checkSerial())
			{
				Application.LoadLevel(nextLevel);
				yield break;
			}
			answerCode = 2;
			UnityEngine.PlayerPrefs.DeleteKey(PREF_SERIAL_KEY);
			UnityEngine.PlayerPrefs.DeleteKey(PREF_HASH_KEY);
		}
		else
		{
			yield return StartCoroutine_Auto(downloadSerialInformation(serial));
		}
		lock_CopyProtection = false;
	}

	public virtual void Update()
	{
		alpha += UnityEngine.Time.deltaTime * 1.5f * (float)(!show ? -1 : 1);
		alpha = Mathf.Clamp01(alpha);
	}

	public virtual void OnGUI()
	{
		if (!(alpha <= 0f))
		{
			Color color = UnityEngine.GUI.color;
			color.a = alpha;
			UnityEngine.GUI.color = color;
			Vector2 designSize = ScreenHelper.GetDesignSize(forScreen);
			Vector2 designSizeInverse = ScreenHelper.GetDesignSizeInverse(forScreen);
			GUIUtility.ScaleAroundPivot(designSize, Vector2.zero);
			string text = ((!showPhoneActivation) ? data.labels[0] : data.labels[8]);
			Vector2 styleDimensions = ScreenHelper.GetStyleDimensions(title, text);
			Rect val = new Rect(0f, 0f, (float)UnityEngine.Screen.width * designSizeInverse.x, styleDimensions.y);
			UnityEngine.GUI.Label(val, text, title);
			val.y += styleDimensions.y;
			string text2 = ((!showPhoneActivation) ? data.labels[1] : data.labels[9]);
			styleDimensions = ScreenHelper.GetStyleDimensions(body, text2);
			val = new Rect(0f, 0f, (float)UnityEngine.Screen.width * designSizeInverse.x, styleDimensions.y);
			UnityEngine.GUI.Label(val, text2, body);
			styleDimensions = ScreenHelper.GetStyleDimensions(fields, "ABCD");
			val.x = fieldPos.x;
			val.y = fieldPos.y;
			val.width = styleDimensions.x;
			val.height = styleDimensions.y;
			field1 = UnityEngine.GUI.TextField(val, field1, fields);
			field1 = field1.Substring(0, Mathf.Min(4, field1.Length)).Trim().ToLower();
			val.x += val.width + 20f;
			field2 = UnityEngine.GUI.TextField(val, field2, fields);
			field2 = field2.Substring(0, Mathf.Min(4, field2.Length)).Trim().ToLower();
			val.x += val.width + 20f;
			field3 = UnityEngine.GUI.TextField(val, field3, fields);
			field3 = field3.Substring(0, Mathf.Min(4, field3.Length)).Trim().ToLower();
			val.x += val.width + 20f;
			field4 = UnityEngine.GUI.TextField(val, field4, fields);
			field4 = field4.Substring(0, Mathf.Min(4, field4.Length)).Trim().ToLower();
			if (showPhoneActivation)
			{
				styleDimensions = ScreenHelper.GetStyleDimensions(fields, macAddress);
				val = new Rect(macAddressPos.x, macAddressPos.y, styleDimensions.x, styleDimensions.y);
				UnityEngine.GUI.Label(val, macAddress, fields);
				styleDimensions = ScreenHelper.GetStyleDimensions(fields, "82ebdba56f065c2913836d9a395c5fb9f84e7289AA");
				val = new Rect(hashPos.x, hashPos.y, styleDimensions.x, styleDimensions.y);
				hash = UnityEngine.GUI.TextField(val, hash, fields);
				hash = hash.Substring(0, Mathf.Min(40, hash.Length)).Trim().ToLower();
			}
			val.y += styleDimensions.y;
			string text3 = ((!lock_CopyProtection) ? data.labels[2] : data.labels[3]);
			styleDimensions = ScreenHelper.GetStyleDimensions(test, text3);
			val = new Rect(buttonPos.x - styleDimensions.x * 0.5f, buttonPos.y, styleDimensions.x, styleDimensions.y);
			if (UnityEngine.GUI.Button(val, text3, test))
			{
				StartCoroutine_Auto(CopyProtection());
			}
			Vector2 val2 = buttonPos;
			val2.y += styleDimensions.y + 20f;
			string text4 = ((!showPhoneActivation) ? data.labels[8] : data.labels[0]);
			styleDimensions = ScreenHelper.GetStyleDimensions(test, text4);
			val = new Rect(val2.x - styleDimensions.x * 0.5f, val2.y, styleDimensions.x, styleDimensions.y);
			if (UnityEngine.GUI.Button(val, text4, test))
			{
				answerCode = -1;
				showPhoneActivation = !showPhoneActivation;
			}
			if (!(answerCode < 0))
			{
				string text5 = null;
				if (answerCode == 0)
				{
					text5 = data.labels[4];
				}
				else if (answerCode == 1)
				{
					text5 = data.labels[5];
				}
				else if (answerCode == 2)
				{
					text5 = data.labels[6];
				}
				else
				{
					text5 = data.labels[7];
				}
				styleDimensions = ScreenHelper.GetStyleDimensions(answer, text5);
				val = new Rect(errorPos.x, errorPos.y, (float)UnityEngine.Screen.width * designSizeInverse.x, styleDimensions.y);
				UnityEngine.GUI.Label(val, text5, answer);
			}
		}
	}

	public static bool checkSerial()
	{
		return true;
	}

	public static bool RemovePseudoInterfaces(NetworkInterface a)
	{
		return a.GetPhysicalAddress().ToString().Length < MIN_MAC_ADDR_LENGTH || a.NetworkInterfaceType == NetworkInterfaceType.Tunnel;
	}

	public static int SortInterfaces(NetworkInterface a, NetworkInterface b)
	{
		int num;
		if (a.NetworkInterfaceType != b.NetworkInterfaceType)
		{
			num = ((networkInterfaceTypes.IndexOf(a.NetworkInterfaceType) <= networkInterfaceTypes.IndexOf(b.NetworkInterfaceType)) ? 1 : (-1));
		}
		else
		{
			num = ((a.Speed <= b.Speed) ? 1 : (-1));
		}
		return num;
	}

	public static string getMacAddress()
	{
		networkInterfaceTypes = new List<NetworkInterfaceType>();
		networkInterfaceTypes.Add(NetworkInterfaceType.Wireless80211);
		networkInterfaceTypes.Add(NetworkInterfaceType.Ethernet);
		networkInterfaceTypes.Add(NetworkInterfaceType.FastEthernetFx);
		networkInterfaceTypes.Add(NetworkInterfaceType.FastEthernetT);
		networkInterfaceTypes.Add(NetworkInterfaceType.Ethernet3Megabit);
		List<NetworkInterface> list = new List<NetworkInterface>(NetworkInterface.GetAllNetworkInterfaces());
		list.RemoveAll(RemovePseudoInterfaces);
		list.Sort(SortInterfaces);
		string result;
		if (!(list.Count <= 0))
		{
			result = list[0].GetPhysicalAddress().ToString();
		}
		else if (UnityEngine.PlayerPrefs.HasKey(PREF_ACTIVATION_KEY))
		{
			result = UnityEngine.PlayerPrefs.GetString(PREF_ACTIVATION_KEY);
		}
		else
		{
			int num = UnityEngine.Random.Range(100000, 999999);
			UnityEngine.PlayerPrefs.SetString(PREF_ACTIVATION_KEY, num.ToString());
			result = num.ToString();
		}
		return result;
	}

	public static string getSHA1Hash(string text)
	{
		System.Security.Cryptography.SHA1CryptoServiceProvider sHA1CryptoServiceProvider = new System.Security.Cryptography.SHA1CryptoServiceProvider();
		byte[] array = null;
		byte[] array2 = null;
		string text2 = null;
		string text3 = null;
		array = System.Text.Encoding.UTF8.GetBytes(text);
		array2 = sHA1CryptoServiceProvider.ComputeHash(array);
		for (int i = 0; i < array2.Length; i++)
		{
			text3 = Convert.ToString(array2[i], 16);
			if (text3.Length == 1)
			{
				text3 = RuntimeServices.op_Addition("0", text3);
			}
			text2 = RuntimeServices.op_Addition(text2, text3);
		}
		return text2;
	}

	public virtual IEnumerator downloadSerialInformation(string serial)
	{
		MonoBehaviour.print("Testing serial");
		WWWForm wWWForm = new WWWForm();
		wWWForm.AddField("serial", serial);
		wWWForm.AddField("gameCode", GAME_CODE);
		wWWForm.AddField("mac", getMacAddress());
		WWW www = new WWW(SERIAL_INFO_URL, wWWForm);
		yield return www;
		if (www.isDone && (www.error == string.Empty || www.error == null))
		{
			string text = www.text;
			text = text.Replace("{", string.Empty);
			text = text.Replace("}", string.Empty);
			text = text.Replace("\"", string.Empty);
			text = text.Replace(" ", string.Empty);
			Hashtable hashtable = new Hashtable();
			foreach (string text2 in text.Split(new char[1] { ',' }))
			{
				string[] pair = text2.Split(new char[1] { ':' });
				string text3 = pair[0];
				string text4 = pair[1];
				hashtable.Add((object)text3.Trim(), (object)text4.Trim());
			}
			answerCode = UnityBuiltins.parseInt(hashtable[(object)"code"] as string);
			if (answerCode == 0)
			{
				UnityEngine.PlayerPrefs.SetString(PREF_SERIAL_KEY, serial);
				UnityEngine.PlayerPrefs.SetString(PREF_HASH_KEY, hashtable[(object)"hash"] as string);
				MonoBehaviour.print("Hash received");
				Application.LoadLevel(nextLevel);
			}
			yield break;
		}
		Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Error while downloading Serial-Information!", "\nUrl: "), SERIAL_INFO_URL), "\nDetails: "), www.error));
		answerCode = 3;
	}

	public virtual void Main()
	{
	}
}
