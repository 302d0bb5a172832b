/*
 * After Start_Delay, plays the hit sound with the animation, then keeps replaying both, waiting
 * Hit_Delay after each clip ends.
 */
using System.Collections;
using UnityEngine;

public class AnimationPlayDelay : MonoBehaviour 
{
	public float Start_Delay;
	public float Hit_Delay;
	
	public AudioClip HitSound;
	
	IEnumerator Start()
	{
		yield return new WaitForSeconds(Start_Delay);
		audio.clip = HitSound;
		audio.Play();
		animation.Play();
		
		yield return new WaitForSeconds(animation.clip.length);
		// With Start_Delay 1, Hit_Delay 0.5 and a 2 second clip, hits play at 1, 3.5 and 6
		// seconds.
		repeat();
		
	}
	
	void repeat()
	{
		StartCoroutine(AnimPlay());
	}
	
	IEnumerator AnimPlay() 
	{
		yield return new WaitForSeconds(Hit_Delay);
		audio.clip = HitSound;
		audio.Play();
		animation.Play();
		
		yield return new WaitForSeconds(animation.clip.length);
		// Each cycle starts a fresh coroutine, so the loop lasts until the object is deactivated
		// or destroyed.
		repeat();
		
	}
	
}
