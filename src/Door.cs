/*
 * A trigger door that opens only when Player's Stats.ColorString equals DoorColor. The open and
 * close integers act as flags that the Open and Close coroutines re-arm when their animations end.
 * This keeps an open and a close from starting together. Forever keeps the door open once opened.
 */
using UnityEngine;
using System.Collections;

public class Door : MonoBehaviour {

	public GameObject animOBJ;
	public AnimationClip animOpen;
	public AnimationClip animClose;

	public AudioClip soundOpen;
	public AudioClip soundClose;
	public AudioClip AccessDenied;

	/// <summary>
	/// open == 1 means shut and ready to open; close == 1 means fully open and ready to close.
	/// </summary>
	public int open = 1, close;

	public GameObject Player;

	public bool Forever;
	bool left;

	public string DoorColor;
	void OnTriggerEnter (Collider other) {
		// The colour check reads the Player field, not the collider that entered.
		if(DoorColor != Player.GetComponent<Stats>().ColorString){
			if(open == 1){
				audio.clip = AccessDenied;
				audio.Play();}
			// A wrong colour entering while the door is open closes it unless Forever is set.
			if (open == 0 && !Forever){
				StartCoroutine(Close ()); }
		}
		if(DoorColor == Player.GetComponent<Stats>().ColorString){
		if(other.tag == "Player"){
			left = false;
			if (open == 1){
	   			open = 0;
			   	StartCoroutine(Open ()); }
			
		}}
	}

	void OnTriggerExit (Collider other) {
		if(DoorColor == Player.GetComponent<Stats>().ColorString){
		if (other.tag == "Player"){
			left = true;
			if(close == 1){
				close = 0;
				if(!Forever){
					 StartCoroutine(Close ());}
			}
		}}
	}
	
	IEnumerator Open () {
		audio.clip = soundOpen;
		audio.Play();
		animOBJ.animation.clip = animOpen;
		animOBJ.animation.Play();	
		
		yield return new WaitForSeconds (animOBJ.animation.clip.length);
		// Until here OnTriggerExit cannot close the door, because close is still 0.
		close = 1;
		// A player who left while it opened closes it now.
		if(left){ OnTriggerExit(Player.collider); }
	}

	IEnumerator Close () {
		audio.clip = soundClose;
		audio.Play();
		animOBJ.animation.clip = animClose;
		animOBJ.animation.Play();
		
		yield return new WaitForSeconds (animOBJ.animation.clip.length);
		// Entering during the close animation does nothing until open is re-armed here.
		open = 1;
	}

}
