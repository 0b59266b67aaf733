using UnityEngine;

[System.Serializable]
public class InGameMenu : MonoBehaviour {
	/// <summary>
	/// Static, so it is shared by every menu and kept across level loads.
	/// </summary>
	private static bool showing;
	
	public static bool IsShowingInGameMenu () {
		return showing;
	}
	
	public void Update () {
		if (Input.GetKeyUp(KeyCode.Escape)) showing = !showing;
	}
	
	public void OnGUI () {
		if (showing) GUI.Label(new Rect(10, 100, 200, 50), "Menü");
	}
}
