using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(Animation))]
public class NavCrossFade : MonoBehaviour {
	// The clip of each set: 0 standing, 1 sitting.
	public string[] sets = { "stand", "sit" };
	
	public void PlaySet (int set) {
		animation.CrossFade(sets[set]);
	}
}
