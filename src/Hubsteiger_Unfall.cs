/*
 * Runs a random equipment accident event. When a forward-moving AddSpeed body enters the trigger
 * and events are enabled, with probability chance the equipment is shown and animated. If the
 * distance between a and b falls to limit while it animates, an accident starts, locks input and
 * schedules a message at 60 s and help at 120 s. Clicking stops the equipment and resets after 60
 * s, or during an accident calls help after 15 s; lock flags keep Reset and ShowHelp from running
 * twice at once.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Hubsteiger_Unfall : MonoBehaviour {
	public float chance = 0.05f;
	public BlendScreen blend;
	public AddSpeed addSpeed;
	public CRSplineFollow follow;
	public PingPong anim;
	public ShowTree geraete;
	public ShowTree rettungstrupps;
	public AudioSource accidentSound;
	public float limit = 11.09931f;
	public float distanceToHubsteiger;
	public Transform a;
	public Transform b;
	
	public bool accidentInProgress;
	/// <summary>
	/// Static, so it is shared by every instance; set while the equipment is shown and cleared by
	/// Reset.
	/// </summary>
	public static bool possibleEvent;
	
	private bool lock_Reset;
	private bool lock_ShowHelp;
	
	public bool debug;
	public float timestamp1 = -1;
	public float timestamp2 = -1;
	public bool error1Shown;
	
	public void Start() {
		StartCoroutine(Reset(-1f));
	}
	
	public void OnTriggerEnter(Collider other) {
		AddSpeed addSpeed = other.GetComponent<AddSpeed>();
		if (!addSpeed || addSpeed.reverse) return;
		
		PlayerProfile profile = Savegame.GetProfile();
		if (!profile.useEvents || BahnAbschleppen.isDefect) return;
		
		// Random.value lies in 0..1, so with chance 0.05 about one entry in twenty shows the
		// equipment; otherwise the state is reset.
		if (Random.value <= chance) {
			ShowGeraete();
		} else {
			StartCoroutine(Reset(-1f));
		}
	}
	
	public void Click() {
		if (!geraete.show) return;
		
		if (!accidentInProgress) {
			TextNotify.Queue("06_Hubsteiger", 0, null, 12);
			anim.play = false;
			StartCoroutine(Reset(60f));
		} else {
			TextNotify.Queue("06_Hubsteiger", 2, null, 12);
			StartCoroutine(ShowHelp(15f));
		}
	}
	
	public void ShowGeraete() {
		possibleEvent = true;
		geraete.show = true;
		anim.play = true;
	}
	
	public IEnumerator Reset(float initialWait) {
		if (lock_Reset) yield break;
		lock_Reset = true;
		
		// A zero or negative wait resets in the same frame the coroutine starts.
		if (initialWait > 0) yield return new WaitForSeconds(initialWait);
		possibleEvent = false;
		geraete.show = false;
		rettungstrupps.show = false;
		anim.play = false;
		accidentInProgress = false;
		addSpeed.lockInput = false;
		timestamp1 = -1;
		timestamp2 = -1;
		error1Shown = false;
		lock_ShowHelp = false;
		
		lock_Reset = false;
	}
	
	public IEnumerator ShowHelp(float initialWait) {
		if (rettungstrupps.show || lock_ShowHelp) yield break;
		lock_ShowHelp = true;
		
		if (initialWait > 0) yield return new WaitForSeconds(initialWait);
		
		blend.SendMessage("Work");
		yield return new WaitForSeconds(1);
		
		error1Shown = true;
		rettungstrupps.show = true;
		anim.play = false;
		TextNotify.Queue("06_Hubsteiger", 4, null, 12);
		yield return new WaitForSeconds(30);
		
		blend.SendMessage("Work");
		yield return new WaitForSeconds(1);
		
		StartCoroutine(Reset(-1f));
		TextNotify.Queue("06_Hubsteiger", 5, null, 12);
		lock_ShowHelp = false;
	}
	
	public void Update() {
		
		if (debug) {
			ShowGeraete();
			debug = false;
		}
		
		if (geraete.show && anim.play) {
			distanceToHubsteiger = Vector3.Distance(a.position, b.position);
			
			if (distanceToHubsteiger <= limit && !accidentInProgress) {
				accidentInProgress = true;
				addSpeed.lockInput = true;
				accidentSound.PlayOneShot(accidentSound.clip);
				TextNotify.Queue("06_Hubsteiger", 1, null, -6);
				timestamp1 = Time.time + 60;
				timestamp2 = Time.time + 120;
			}
		}
		
		
		if (accidentInProgress) {
			if (timestamp1 > 0) {
				if (Time.time >= timestamp1) {
					if (!error1Shown) {
						TextNotify.Queue("06_Hubsteiger", 3, null, -6);
						error1Shown = true;
					}
				}
			}
			// Once timestamp2 passes, this starts ShowHelp every frame; its lock flag and
			// rettungstrupps.show make the extra starts exit at once.
			if (timestamp2 > 0) {
				if (Time.time >= timestamp2) {
					StartCoroutine(ShowHelp(-1f));
				}
			}
		}
		
	}
	
}
