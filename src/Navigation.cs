using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class Target {
	public Vector3 position;
	
	public Target (Vector3 position) {
		this.position = position;
	}
}

[System.Serializable]
public class Navigation : MonoBehaviour {
	public float speed = 1.5f;
	private Array route = new Array();
	
	public void AbortTraveling () {
		route = new Array();
	}
	
	public Target ConstructTarget (Transform point) {
		return new Target(point.position);
	}
	
	public void Destination (Array targets) {
		// The array itself is kept, so Update's RemoveAt also empties the caller's array.
		route = targets;
	}
	
	public void Update () {
		// Walks to each target of the route in turn.
		if (route.length == 0) return;
		Target next = route[0] as Target;
		transform.position = Vector3.MoveTowards(transform.position, next.position, speed * Time.deltaTime);
		// Waits until exactly on the target, which MoveTowards reaches.
		if (Vector3.Distance(transform.position, next.position) > 0) return;
		route.RemoveAt(0);
		// Sent once, when the last target is reached; an empty route never sends it.
		if (route.length == 0) SendMessage("SitDownOrStand");
	}
}
