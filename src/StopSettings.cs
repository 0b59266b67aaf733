using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class StopSettings : MonoBehaviour {
	public bool trainInside;
	private static List<StopSettings> all = new List<StopSettings>();
	
	public void Awake () {
		// Never removed from all; the check below skips destroyed stations.
		all.Add(this);
	}
	
	public void OnTriggerEnter (Collider other) {
		// Only objects with AddSpeed count, which here means the train.
		if (other.GetComponent<AddSpeed>()) trainInside = true;
	}
	
	public void OnTriggerExit (Collider other) {
		if (other.GetComponent<AddSpeed>()) trainInside = false;
	}
	
	public static bool IsTrainInAnyStation () {
		foreach (StopSettings stop in all) if (stop && stop.trainInside) return true;
		return false;
	}
}
