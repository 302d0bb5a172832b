/*
 * Toggles the options panel. Each click plays the OptionsPanel and MainButtons clips forward or
 * backward and swaps the background color. It also disables the DisCol colliders for the length of
 * the animation to block clicks, then flips Set.
 */
using UnityEngine;
using System.Collections;

public class OptionsButton : MonoBehaviour {
	public bool Set;
	public GameObject OptionPanel;
	public GameObject MainBtnsPanel;
	public UISprite Background;
	public Color[] StatusColor;
	public Collider[] DisCol;
	void OnClick () {
		StartCoroutine (SetOptions ());
	}
	
	IEnumerator SetOptions(){
		if(!Set){
			Background.color = StatusColor[1];
			OptionPanel.animation["OptionsPanel"].time = 0;
			// Dividing by timeScale keeps the normal pace when the game is slowed; for example,
			// timeScale 0.5 gives speed 2.
			OptionPanel.animation["OptionsPanel"].speed = 1/Time.timeScale;
			MainBtnsPanel.animation["MainButtons"].time = 0;
			MainBtnsPanel.animation["MainButtons"].speed = 1/Time.timeScale;
			OptionPanel.animation.Play();
			MainBtnsPanel.animation.Play();
			SetCollider(false);
			// WaitForSeconds counts scaled time, so multiplying by timeScale gives about 0.35 real
			// seconds.
			yield return new WaitForSeconds(0.35f*Time.timeScale);
			SetCollider(true);
			Set = true;
			// Without yield break, the now-true Set would run the closing branch in the same call.
			yield break;
		}
		if(Set){
			Background.color = StatusColor[0];
			// Closing plays from the clip's end at negative speed.
			OptionPanel.animation["OptionsPanel"].time = OptionPanel.animation["OptionsPanel"].length;
			OptionPanel.animation["OptionsPanel"].speed = -1/Time.timeScale;
			MainBtnsPanel.animation["MainButtons"].time = MainBtnsPanel.animation["MainButtons"].length;
			MainBtnsPanel.animation["MainButtons"].speed = -1/Time.timeScale;
			OptionPanel.animation.Play();
			MainBtnsPanel.animation.Play();
			SetCollider(false);
			yield return new WaitForSeconds(0.35f*Time.timeScale);
			SetCollider(true);
			Set = false;
			yield break;
		}
	}

	void SetCollider(bool status){
		foreach(Collider a in DisCol){
			a.enabled = status;
		}
	}
}
