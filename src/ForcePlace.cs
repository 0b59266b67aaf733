using UnityEngine;
using System.Collections;
using UnityScript.Lang;

[System.Serializable]
public class ForcePlace : MonoBehaviour {
	public Area[] areas; //people are placed in one of these areas
	public Transform seatsFrom;
	public Transform[] seats; //people stand/walk near of these locations - no people placing in the distance of the seat locations
	public float seatDistance = 0.3f; //distance under which a place is regarded as a seat
	public PingPong doors; //there are no people placed while doors are moving
	
	public bool debug;
	
	public void Start () {
		// Only direct children of seatsFrom count as seats.
		Transform[] all = seatsFrom.GetComponentsInChildren<Transform>();
		Array directChildren = new Array();
		foreach (Transform a in all) {
			if (a == seatsFrom) continue;
			if (a.parent == seatsFrom) directChildren.Add(a);
		}
		seats = directChildren.ToBuiltin(typeof(Transform)) as Transform[];
		
		// Passengers are checked every half second.
		InvokeRepeating("CorrectAllPassengers", 0, 0.5f);
	}
	
	public IEnumerator CorrectAllPassengers () {
		// Passengers are not moved while the doors are moving.
		if (doors.play) yield break;
		
		Navigation[] all = GetComponentsInChildren<Navigation>();
		for (int i = 0; i < all.Length; i++) {
			bool found = false;
			for (int j = 0; j < seats.Length; j++) {
				// A passenger within seatDistance of any seat is left alone.
				if (Vector3.Distance(seats[j].position, all[i].transform.position) <= seatDistance) {
					found = true;
					break;
				}
			}
			if (found) continue;
			
			found = false;
			for (int j = 0; j < areas.Length; j++) {
				if (areas[j].Contains(all[i].transform.position, areas[j].type)) {
					found = true;
					break;
				}
			}
			
			if (found) continue;
			
			// Travel is aborted one frame before teleporting, so navigation cannot move the
			// passenger straight back.
			all[i].AbortTraveling();
			yield return null;
			
			Vector3 rnd = Area.GetRandomPosition(areas);
			all[i].transform.position = rnd;
			NavCrossFade ncf = all[i].GetComponent<NavCrossFade>();
			// Set 0 is the animation set also played when getting up, so a moved passenger does
			// not stay in the seated pose.
			if (ncf) ncf.PlaySet(0);
		}
	}
	
	public void Update () {
		if (debug) {
			StartCoroutine(CorrectAllPassengers());
			debug = false;
		}
	}
}
