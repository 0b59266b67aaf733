using UnityEngine;

[System.Serializable]
public class SpawnNode : MonoBehaviour {
	public GameObject prefab;
	public int amount = 10;
	
	public void Update () {
		// Fills up to amount within one frame.
		while (transform.childCount < amount) {
			GameObject person = (GameObject)Instantiate(prefab);
			person.transform.position = transform.position;
			person.transform.parent = transform;
		}
	}
	
	public void ResetAmount (int newAmount) {
		amount = newAmount;
		// Children past the new amount go; Destroy takes effect at frame end, so the counts drop
		// later.
		for (int i = amount; i < transform.childCount; i++) Destroy(transform.GetChild(i).gameObject);
	}
}
