/*
 * Plays OpenAnim when the player enters and CloseAnim when the player leaves, with the same sound
 * both ways. The Open and Close flags alternate so each direction runs once per pass.
 */
using UnityEngine;

public class DoorOpen : MonoBehaviour {

	public bool Open, Close;

	public AnimationClip OpenAnim;
	public AnimationClip CloseAnim;
	public AudioClip ActiveSound;

	void OnTriggerEnter (Collider coll){
		// Close must start true; with both flags false, no trigger does anything.
		if (coll.gameObject.tag == "Player" && Close){
		   gameObject.animation.clip = OpenAnim;									
		   gameObject.animation.Play();
		   gameObject.audio.clip = ActiveSound;		
		   gameObject.audio.Play();
		   Open = true;
		   Close = false;}	
	}

	void OnTriggerExit (Collider coll){
		if (coll.gameObject.tag == "Player" && Open){
			gameObject.animation.clip = CloseAnim;									
			gameObject.animation.Play();
			gameObject.audio.clip = ActiveSound;		
			gameObject.audio.Play();
			Close = true;
		    Open = false;}	
	}
}
