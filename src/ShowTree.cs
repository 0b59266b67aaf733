using UnityEngine;

[System.Serializable]
public class ShowTree : MonoBehaviour {
	public bool show;
	
	public void Update () {
		// Every child is set every frame, so a change made elsewhere is undone.
		for (int i = 0; i < transform.childCount; i++) transform.GetChild(i).gameObject.SetActive(show);
	}
}
