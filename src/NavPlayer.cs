using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(Navigation))]
public class NavPlayer : MonoBehaviour {
	public Navigation navigation;
	public NavPlayerMap[] routes;
	public NavPlayerMap[] locations;
	public NavPlayerArea[] areas;
	
	public void Awake () {
		navigation = GetComponent<Navigation>();
	}
	
	public NavPlayerMap GetClosestRoute () {
		return GetClosest(routes);
	}
	
	public NavPlayerMap GetClosestLocation () {
		return GetClosest(locations);
	}
	
	public NavPlayerArea GetDynamicArea () {
		// The first dynamic area wins; gives null when there is none.
		foreach (NavPlayerArea area in areas) if (area.type == NavPlayerAreaType.Dynamic) return area;
		return null;
	}
	
	private NavPlayerMap GetClosest (NavPlayerMap[] maps) {
		NavPlayerMap closest = null;
		foreach (NavPlayerMap map in maps) {
			// An empty maps array gives null; on equal distances the earlier map stays.
			if (!closest || Vector3.Distance(map.transform.position, transform.position) < Vector3.Distance(closest.transform.position, transform.position)) closest = map;
		}
		return closest;
	}
}
