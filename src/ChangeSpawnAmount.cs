/*
 * Lets F1 and F2 step a spawn count down or up by one within min..max, push each new value to
 * every SpawnNode found among its children at Awake, and draw the count on screen.
 */
using UnityEngine;

[System.Serializable]
public class ChangeSpawnAmount : MonoBehaviour {
	public SpawnNode[] spawnNodes;
	public int min = 10;
	public int max = 50;
	public int at;
	
	public ChangeSpawnAmount() {
		at = min;
	}
	
	public void Awake () {
		spawnNodes = GetComponentsInChildren<SpawnNode>();
	}
	
	public void Update () {
		if (Input.GetKeyUp(KeyCode.F2)) {
			at++;
			// Clamping after the step keeps the count in range: at 50 with max 50, F2 gives 51,
			// clamped back to 50.
			at = Mathf.Clamp(at, min, max);
			for (int i = 0 ; i < spawnNodes.Length ; i++) {
				spawnNodes[i].ResetAmount(at);
			}
		} else if (Input.GetKeyUp(KeyCode.F1)) {
			at--;
			at = Mathf.Clamp(at, min, max);
			for (int i = 0 ; i < spawnNodes.Length ; i++) {
				spawnNodes[i].ResetAmount(at);
			}
		}
	}
	
	public void OnGUI () {
		GUI.Label(new Rect(10, 10, 100, 50), "Spawn max People: " + at);
	}
}
