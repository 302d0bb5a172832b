/*
 * Opens or closes the parent's weaponPanels animation by playing it forward or reversed from its
 * end. Clicks are ignored while it plays. open flips only after waiting the clip length, and
 * closing zeroes the TypewriterEffect's mNextChar and mOffset.
 */
using UnityEngine;
using System.Collections;

public class WeaponBtn : MonoBehaviour {
public bool open;
public TypewriterEffect text;
	IEnumerator OnClick () {
		if(!open && !transform.parent.animation.isPlaying){
			transform.parent.animation["weaponPanels"].speed = 1;
			transform.parent.animation["weaponPanels"].time = 0;
			transform.parent.gameObject.animation.Play();
			yield return new WaitForSeconds (transform.parent.gameObject.animation.clip.length);
			open = true;
		}
		else if(open && !transform.parent.animation.isPlaying){
			transform.parent.animation["weaponPanels"].speed = -1;
			transform.parent.animation["weaponPanels"].time = transform.parent.animation["weaponPanels"].length;
			transform.parent.gameObject.animation.Play();
			yield return new WaitForSeconds (transform.parent.gameObject.animation.clip.length);
			text.mNextChar = 0;
			text.mOffset = 0;
			open = false;
		}
	}
}
