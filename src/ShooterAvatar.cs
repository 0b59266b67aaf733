using UnityEngine;

[System.Serializable]
public class ShooterAvatar : MonoBehaviour {
	public bool lockInput;
	public float sensitivity = 3;
	
	public void Update () {
		// Holding the right mouse button hides the cursor to look around.
		Screen.showCursor = !Input.GetMouseButton(1);
		if (!Screen.showCursor && !lockInput) transform.Rotate(new Vector3(0, Input.GetAxis("Mouse X") * sensitivity, 0));
	}
}
