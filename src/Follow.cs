using UnityEngine;

[System.Serializable]
public class Follow : MonoBehaviour {
	public Transform target;
	public float speed = 5;
	public bool onTarget;
	
	public void Update () {
		transform.position = Vector3.MoveTowards(transform.position, target.position, speed * Time.deltaTime);
		// True only on exact arrival, which MoveTowards reaches.
		onTarget = Vector3.Distance(transform.position, target.position) <= 0;
	}
	
	public void OnDisable () {
		onTarget = false;
	}
}
