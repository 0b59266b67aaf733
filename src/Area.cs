using UnityEngine;

[System.Serializable]
public class Area : MonoBehaviour {
	public AreaType type;
	public Vector3 size = Vector3.one;
	public float radius = 1;
	
	public bool Contains (Vector3 point, AreaType areaType) {
		Vector3 d = point - transform.position;
		if (areaType == AreaType.Cube) return Mathf.Abs(d.x) <= size.x / 2 && Mathf.Abs(d.y) <= size.y / 2 && Mathf.Abs(d.z) <= size.z / 2;
		if (areaType == AreaType.InsideSphere) return d.magnitude <= radius;
		if (areaType == AreaType.OnSphere) return Mathf.Abs(d.magnitude - radius) <= 0.01f;
		// Every other type, Circle among them, is a flat disc: within 0.01 of the centre's height
		// and inside radius.
		return Mathf.Abs(d.y) <= 0.01f && d.magnitude <= radius;
	}
	
	public static Vector3 GetRandomPosition (Area[] areas) {
		// The array needs at least one area; the int Range never returns areas.Length.
		Area area = areas[Random.Range(0, areas.Length)];
		Vector3 d = new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), Random.Range(-1f, 1f));
		// Each axis ranges over plus or minus half of size.
		if (area.type == AreaType.Cube) return area.transform.position + Vector3.Scale(d, area.size) * 0.5f;
		if (area.type == AreaType.Circle) d.y = 0;
		d = d.normalized * area.radius;
		// On the sphere's surface, or anywhere inside the sphere or disc.
		if (area.type != AreaType.OnSphere) d = d * Random.value;
		return area.transform.position + d;
	}
}
