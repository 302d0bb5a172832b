/*
 * Restores the scroll bar from "Volume", then saves its value every frame and applies it to
 * AudioListener and NGUI sounds.
 */
using UnityEngine;

public class Volume : MonoBehaviour {
	void Start () {
		if(PlayerPrefs.HasKey("Volume"))
			gameObject.GetComponent<UIScrollBar>().scrollValue = PlayerPrefs.GetFloat ("Volume");
	}
	
	void Update () {
		PlayerPrefs.SetFloat ("Volume",gameObject.GetComponent<UIScrollBar>().scrollValue);
		AudioListener.volume = PlayerPrefs.GetFloat ("Volume");
		NGUITools.soundVolume = PlayerPrefs.GetFloat ("Volume");
	}
}
