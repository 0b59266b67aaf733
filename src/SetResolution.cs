using UnityEngine;

[System.Serializable]
public class SetResolution : MonoBehaviour {
	public static bool IsShowingResolutionWarning () {
		// Either side below the minimum is enough: 1280x720 warns.
		return Screen.width < 1024 || Screen.height < 768;
	}
	
	public void OnGUI () {
		if (IsShowingResolutionWarning()) GUI.Label(new Rect(10, 130, 400, 50), "Die Auflösung muss mindestens 1024x768 betragen.");
	}
}
