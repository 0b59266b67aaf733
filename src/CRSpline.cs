using UnityEngine;

[System.Serializable]
public class CRSpline : MonoBehaviour {
	public Transform[] points;
	
	public Vector3 Interpolate (float t) {
		// Catmull-Rom through the points; t runs 0..1 over the whole curve and the end points count twice.
		int last = points.Length - 1;
		t = Mathf.Clamp01(t) * last;
		int i = Mathf.Min((int)t, last - 1);
		float u = t - i;
		Vector3 a = points[Mathf.Max(i - 1, 0)].position;
		Vector3 b = points[i].position;
		Vector3 c = points[i + 1].position;
		Vector3 d = points[Mathf.Min(i + 2, last)].position;
		return 0.5f * (2 * b + (c - a) * u + (2 * a - 5 * b + 4 * c - d) * (u * u) + (3 * b - a - 3 * c + d) * (u * u * u));
	}
	
	public float ClosestPoint (Transform target) {
		// The curve is sampled in thousandths; the nearest sample wins.
		float best = 0;
		float bestDistance = Vector3.Distance(Interpolate(0), target.position);
		for (int i = 1; i <= 1000; i++) {
			float distance = Vector3.Distance(Interpolate(i / 1000f), target.position);
			if (distance < bestDistance) {
				best = i / 1000f;
				bestDistance = distance;
			}
		}
		return best;
	}
}
