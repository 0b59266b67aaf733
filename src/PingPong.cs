using UnityEngine;

[System.Serializable]
public class PingPong : MonoBehaviour {
	public bool play;
	public Vector3 offset;
	public float duration = 1;
	private Vector3 start;
	private float t;
	
	public void Awake () {
		start = transform.position;
	}
	
	public void Update () {
		if (!play) return;
		// t runs 0..2: out to start + offset in duration seconds, then back.
		t = Mathf.Min(t + Time.deltaTime / duration, 2);
		transform.position = start + offset * (1 - Mathf.Abs(1 - t));
		if (t >= 2) {
			t = 0;
			play = false;
		}
	}
}
