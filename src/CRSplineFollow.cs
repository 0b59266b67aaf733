using UnityEngine;

[System.Serializable]
public class CRSplineFollow : MonoBehaviour {
	public CRSpline spline;
	public float position;
	
	public void Setup () {
		SetPosition(0);
	}
	
	public void SetPosition (float at) {
		position = at;
		// Interpolate clamps, so at the ends the heading uses only one side, for example 0 to
		// 0.001.
		transform.position = spline.Interpolate(position);
		// Faces along the curve, toward a rising position.
		transform.forward = spline.Interpolate(position + 0.001f) - spline.Interpolate(position - 0.001f);
	}
	
	public void LateUpdate () {
		SetPosition(position);
	}
}
