using UnityEngine;

[System.Serializable]
public class ClickGeoLock : MonoBehaviour {
	public bool isLocked;
	
	public void OnMouseUp () {
		// Every component on this object that has Click receives it.
		if (!isLocked) SendMessage("Click");
	}
}
