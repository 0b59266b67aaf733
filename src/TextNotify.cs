using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class TextNotify : MonoBehaviour {
	public float duration = 4;
	public string text;
	private float hideAt;
	private Array queue = new Array();
	private static TextNotify notify;
	
	public void Awake () {
		// The last instance awoken takes every message; Queue before any Awake has no notify.
		notify = this;
	}
	
	public static void Queue (string name, int index, AudioSource sound, int points) {
		// Reads a file on every call: name Reg with DE reads Reg_DE.xml.
		DataReg data = Helper.LoadXML(new DataReg(), name + "_" + Savegame.GetProfile().language) as DataReg;
		// Points always carry a sign: 5 gives +5, -3 gives -3, 0 gives +0.
		notify.queue.Add(new object[] { data.labels[index] + " " + points.ToString("+0;-0"), sound });
	}
	
	public void Update () {
		// One message at a time, each for duration seconds.
		if (Time.time < hideAt) return;
		text = "";
		if (queue.length == 0) return;
		object[] next = queue[0] as object[];
		queue.RemoveAt(0);
		text = next[0] as string;
		AudioSource sound = next[1] as AudioSource;
		if (sound) sound.PlayOneShot(sound.clip);
		hideAt = Time.time + duration;
	}
	
	public void OnGUI () {
		if (text != "") GUI.Label(new Rect(10, 40, 600, 50), text);
	}
}
