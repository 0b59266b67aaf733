using UnityEngine;

[System.Serializable]
public class BahnAbschleppen : MonoBehaviour {
	/// <summary>
	/// Static, so it is shared by every instance and kept across level loads.
	/// </summary>
	public static bool isDefect;
}
