/*
 * Plays the platform's PlatformFallSurprise animation, with an optional sound. In loop mode it
 * waits start_Delay, then replays it forever, time seconds before each play. Otherwise it plays it
 * time seconds after each player collision.
 */
using UnityEngine;
using System.Collections;

public class SurprisePlatform : MonoBehaviour {
	
	public	float time;
	public bool loop;
	
	public AudioClip sound;
	public float start_Delay;
	
	IEnumerator Start(){
		
		if(loop){
			yield return new WaitForSeconds(start_Delay);
			StartCoroutine(Loop());
		}
	}
	
	IEnumerator OnCollisionEnter(Collision col){
		
		if(!loop && col.gameObject.tag == "Player"){
		gameObject.animation.clip = gameObject.animation.GetClip("PlatformFallSurprise");
		yield return new WaitForSeconds(time);
			if(sound){
				audio.clip = sound;
				audio.Play();
			}
		gameObject.animation.Play();

		}
	}
	IEnumerator Loop(){
		yield return new WaitForSeconds(time);
		
		gameObject.animation.clip = gameObject.animation.GetClip("PlatformFallSurprise");
		
			if(sound){
				audio.clip = sound;
				audio.Play();
			}
		
		gameObject.animation.Play();
		// The next cycle starts only once the clip ends, so one period is time plus the clip
		// length.
		yield return new WaitForSeconds(gameObject.animation.clip.length);
		StartCoroutine(Loop());
	}
}
