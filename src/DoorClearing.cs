/*
 * Unlocks a ClickGeoLock only while the train is stopped and at least two trigger contacts are
 * counted in one physics step; FixedUpdate zeroes the count and OnTriggerStay rebuilds it.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(Rigidbody), typeof(BoxCollider), typeof(ClickGeoLock))]
public class DoorClearing : MonoBehaviour {
	public AddSpeed addSpeed;
	public bool doorsAreClear;
	private ClickGeoLock clickGeoLock;
	private float inside;
	
	public void Awake () {
		rigidbody.isKinematic = collider.isTrigger = true;
		clickGeoLock = GetComponent<ClickGeoLock>();
		doorsAreClear = false;
		clickGeoLock.isLocked = true;
	}
	
	public void OnTriggerStay (Collider other) {
		inside += 1;
		doorsAreClear = inside >= 2 && addSpeed.atSpeed <= 0;
		clickGeoLock.isLocked = !doorsAreClear;
	}
	
	public void FixedUpdate () {
		inside = 0;
	}
}
