using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class NavPlayerMap : MonoBehaviour {
	public Array GetTarget (Navigation navigation) {
		// One target per waypoint: the children, in order.
		Array targets = new Array();
		for (int i = 0; i < transform.childCount; i++) targets.Add(navigation.ConstructTarget(transform.GetChild(i)));
		return targets;
	}
}
