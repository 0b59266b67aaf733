/*
 * Sends a passenger to a seat or standing spot and later away again. AcquireSeat collects the
 * direct children of each availableSeats object, drops those in the static takenSeats list, claims
 * a random free one, and routes through the closest gateway to that seat or to the train's dynamic
 * area. GetUp releases the claimed seat, plays crossfade set 0, and routes through the gateway to
 * the closest location. SitDownOrStand plays set 1 while a seat is held.
 */
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

[System.Serializable]
[RequireComponent(typeof(NavPlayer), typeof(NavCrossFade))]
public class NagivationInTrains : MonoBehaviour
{
	private NavPlayer np;
	private NavCrossFade ncf;
	public GameObject[] availableSeats;
	public Transform mySeat;
	
	private bool lock_AcquireSeat;
	private bool lock_GetUp;
	
	/// <summary>
	/// Static, so a seat claimed by one passenger is skipped by every other until GetUp removes it.
	/// </summary>
	public static Array takenSeats = new Array();
	
	public void Awake ()
	{
		np = GetComponent<NavPlayer>();
		ncf = GetComponent<NavCrossFade>();
		lock_AcquireSeat = false;
		lock_GetUp = false;
	}
	
	public IEnumerator AcquireSeat ()
	{
		if (lock_AcquireSeat) yield break;
		lock_AcquireSeat = true;
		
		mySeat = null;
		Array all = new Array();
		foreach (GameObject go in availableSeats) {
			if (!go) continue;
			Transform[] trans = go.GetComponentsInChildren<Transform>();
			foreach (Transform tran in trans) {
				if (tran.parent == go.transform) all.Add(tran);
			}
		}
		// Each taken entry removes only its first match from the candidates.
		foreach (object taken in NagivationInTrains.takenSeats) {
			Transform unavailable = taken as Transform;
			for (int i = 0; i < all.length; i++) {
				if (object.Equals(all[i], unavailable)) {
					all.RemoveAt(i);
					break;
				}
			}
		}
		
		if (all.length > 0) {
			Transform rnd = all[Random.Range(0, all.length)] as Transform;
			NagivationInTrains.takenSeats.Add(rnd);
			mySeat = rnd;
		}
		
		Array route = new Array();
		NavPlayerMap gateway = np.GetClosestRoute();
		NavPlayerArea areaInTrain = np.GetDynamicArea();
		
		route = route.Concat(gateway.GetTarget(np.navigation));
		if (mySeat) route.Add(np.navigation.ConstructTarget(mySeat));
		else route.Add(areaInTrain.GetTarget(np.navigation));
		
		// Waits a random 0 to 2 seconds before handing the route to navigation.
		yield return new WaitForSeconds(Random.value * 2);
		np.navigation.Destination(route);
		
		lock_AcquireSeat = false;
	}
	
	public IEnumerator GetUp ()
	{
		if (lock_GetUp) yield break;
		lock_GetUp = true;
		
		if (mySeat) {
			yield return new WaitForSeconds(Random.value * 2);
			ncf.PlaySet(0);
			for (int i = 0; i < NagivationInTrains.takenSeats.length; i++) {
				if (object.Equals(NagivationInTrains.takenSeats[i], mySeat)) NagivationInTrains.takenSeats.RemoveAt(i);
			}
		}
		
		Array route = new Array();
		NavPlayerMap gateway = np.GetClosestRoute();
		NavPlayerMap deathLocation = np.GetClosestLocation();
		
		route = route.Concat(gateway.GetTarget(np.navigation));
		
		Array arr = deathLocation.GetTarget(np.navigation);
		route = route.Concat(arr);
		
		Target fixTarget = arr[0] as Target;
		yield return new WaitForSeconds(Random.value * 2);
		np.navigation.Destination(route);
		
		lock_GetUp = false;
	}
	
	public void SitDownOrStand() {
		if (mySeat) ncf.PlaySet(1);
	}
}
