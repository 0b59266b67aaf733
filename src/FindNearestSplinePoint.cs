/*
 * Finds the spline parameter closest to this transform, sends it upward as a NextToSpline message,
 * and keeps the matching spline point for gizmo drawing; setting debug recomputes it once on the
 * next Update.
 */
using UnityEngine;

[System.Serializable]
public class FindNearestSplinePoint : MonoBehaviour {
	public CRSpline spline;
	public Vector3 nearest;
	public float p;
	
	public bool debug;
	
	public void Start () {
		nearest = spline.Interpolate(CalculatePosition());
	}

	public float CalculatePosition () {
		p = spline.ClosestPoint(transform);
		SendMessageUpwards("NextToSpline", p);
		return p;
	}

	public void OnDrawGizmos () {
		Gizmos.color = Color.red;
		Gizmos.DrawWireSphere(transform.position, 0.3f);
		
		if (nearest.sqrMagnitude <= 0) return;
		
		Gizmos.color = Color.yellow;
		Gizmos.DrawWireSphere(nearest, 0.3f);
	}
	
	public void Update () {
		if (debug) {
			nearest = spline.Interpolate(CalculatePosition());
			debug = false;
		}
	}
}
