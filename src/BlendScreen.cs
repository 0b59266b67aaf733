using UnityEngine;
using System.Collections;

[System.Serializable]
public class BlendScreen : MonoBehaviour {
	public float alpha;
	
	public IEnumerator Work () {
		// A second to black, then a second back.
		for (alpha = 0; alpha < 1; alpha += Time.deltaTime) yield return null;
		// At 0.02 s a frame, each fade takes 50 frames.
		for (alpha = 1; alpha > 0; alpha -= Time.deltaTime) yield return null;
		alpha = 0;
	}
	
	public void OnGUI () {
		if (alpha <= 0) return;
		Color before = GUI.color;
		GUI.color = new Color(0, 0, 0, alpha);
		GUI.Box(new Rect(0, 0, Screen.width, Screen.height), "");
		// Restored so that later GUI calls are not drawn black.
		GUI.color = before;
	}
}
