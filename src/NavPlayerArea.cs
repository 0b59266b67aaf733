using UnityEngine;

[System.Serializable]
public class NavPlayerArea : MonoBehaviour {
	public NavPlayerAreaType type;
	
	public Target GetTarget (Navigation navigation) {
		// Picks from every Area at or below this object, so at least one must exist.
		return new Target(Area.GetRandomPosition(GetComponentsInChildren<Area>()));
	}
}
