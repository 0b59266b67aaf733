/*
 * Moves an object between a rest and an active Follow. A click, after delayForSeconds.x, enables
 * the active follow, disables the collider, locks the avatar input, records itself as positionedBy
 * and sends msgOn to each notify object. Whenever the cursor is hidden, Update schedules the
 * reverse after delayForSeconds.y, sending msgOff. Valid instances add themselves to the static
 * all array scanned by IsOnCamera.
 */
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

[System.Serializable]
public class PositionOnCamera : MonoBehaviour {
	public ShooterAvatar input;
	public Follow restPosition;
	public Follow activePosition;
	public Vector2 delayForSeconds;
	public GameObject[] notify; //on trigger: notify a list of objects to do something
	public string msgOn;
	public string msgOff;
	public static PositionOnCamera[] all;
	public static PositionOnCamera positionedBy;
	
	public void Start () {
		if (!restPosition || !activePosition) {
			Debug.LogError(gameObject.name + " -> PositionOnCamera ERROR: not enough Follows linked.");
			Destroy(this);
		} else {
			Array arr = (all != null) ? new Array((IEnumerable)all) : new Array();
			arr.Add(this);
			all = arr.ToBuiltin(typeof(PositionOnCamera)) as PositionOnCamera[];
		}
	}
	
	public void OnMouseUp () {
		// Clicks are ignored while any instance is positioned or a menu or warning shows; the
		// IsInvoking check stops repeated clicks from queueing several moves.
		if (!Screen.showCursor || activePosition.onTarget || positionedBy || InGameMenu.IsShowingInGameMenu() || SetResolution.IsShowingResolutionWarning()) return;
		if (!IsInvoking("MoveToActive")) Invoke("MoveToActive", Mathf.Abs(delayForSeconds.x));
	}
	
	public void MoveToActive () {
		ChangePositioning(true);
	}
	
	public void MoveToRest () {
		ChangePositioning(false);
	}
	
	private void ChangePositioning (bool positionInFrontOfCam) {
		restPosition.enabled = !positionInFrontOfCam;
		activePosition.enabled = positionInFrontOfCam;
		collider.enabled = !positionInFrontOfCam;
		if (input) input.lockInput = positionInFrontOfCam;
		if (!positionInFrontOfCam) positionedBy = null;
		else positionedBy = this;
		
		foreach (GameObject obj in notify) {
			if (obj) obj.SendMessage(!positionInFrontOfCam ? msgOff : msgOn);
		}
	}
	
	public static bool IsOnCamera () {
		if (all != null) foreach (PositionOnCamera a in all) if (a && a.activePosition && a.activePosition.enabled) return true;
		return false;
	}
	
	public void Update () {
		if (!Screen.showCursor && !IsInvoking("MoveToRest")) Invoke("MoveToRest", Mathf.Abs(delayForSeconds.y));
	}
}
