using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(CRSplineFollow))]
public class AddSpeed : MonoBehaviour {
	public float atSpeed;
	public float maxSpeed = 0.01f;
	public float acceleration = 0.005f;
	public bool reverse;
	public bool lockInput;
	private CRSplineFollow follow;
	
	public void Awake () {
		follow = GetComponent<CRSplineFollow>();
	}
	
	public void Update () {
		if (!lockInput) {
			if (Input.GetKey(KeyCode.UpArrow)) atSpeed += acceleration * Time.deltaTime;
			if (Input.GetKey(KeyCode.DownArrow)) atSpeed -= acceleration * Time.deltaTime;
			// Speed stays in 0..maxSpeed. At the defaults it takes 2 s of holding to reach 0.01.
			atSpeed = Mathf.Clamp(atSpeed, 0, maxSpeed);
		}
		// This applies even with input locked; reverse moves toward lower positions.
		follow.position += (reverse ? -atSpeed : atSpeed) * Time.deltaTime;
	}
}
