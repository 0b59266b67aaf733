/*
 * While the train is stopped, any NavPlayer in the trigger not tagged fightTag or thiefTag makes
 * the doors reopen: if any door animation is idle, ResetDoors sets every door playing and queues a
 * warning notification.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PassengerStuck : MonoBehaviour {
	public string fightTag = "Follower";
	public string thiefTag = "Follower_Dieb";
	public PingPong[] doorPingPong;
	public AudioSource warning;
	public AddSpeed addSpeed;
	
	public void OnTriggerStay (Collider other) {
		if (addSpeed.atSpeed > 0) return;
		
		NavPlayer nav = other.GetComponent<NavPlayer>();
		if (!nav || nav.tag == fightTag || nav.tag == thiefTag) return;
		
		for (int i = 0 ; i < doorPingPong.Length ; i++) {
			if (!doorPingPong[i].play) {
				ResetDoors();
				break;
			}
		}
	}
	
	public void ResetDoors () {
		for (int i = 0 ; i < doorPingPong.Length ; i++) {
			doorPingPong[i].play = true;
		}
		TextNotify.Queue("01_PassagiereEingeklemmt", 0, warning, -2);
	}
}
