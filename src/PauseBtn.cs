/*
 * On click, either pauses or resumes according to Pause. Pausing shows Enabled_DisabledObj,
 * disables CollidersDisabled, and stops and disables Player; resuming undoes each step. OnPress
 * freezes the player on touch down.
 */
using UnityEngine;

public class PauseBtn : MonoBehaviour {
	public GameObject[] Enabled_DisabledObj;
	public GameObject[] CollidersDisabled;
	public BallP Player;
	public bool Pause;

	void Start () {
	
	}
	void OnClick(){
		if (Pause) {
			// Kept above zero so code that divides by Time.timeScale, such as the panel animation
			// speeds, stays finite.
			Time.timeScale = 0.00000001f;
			foreach(GameObject a in Enabled_DisabledObj){
				a.SetActive(true);
			}
			foreach(GameObject a in CollidersDisabled){
				a.collider.enabled = false;
			}
			if(!Player.rigidbody.isKinematic){
				Player.rigidbody.velocity = Vector3.zero;
			}
			Player.enabled = false;
		}
		if (!Pause) {
			Time.timeScale = 1;
			foreach(GameObject a in Enabled_DisabledObj){
				a.SetActive(false);
			}
			foreach(GameObject a in CollidersDisabled){
				a.collider.enabled = true;
			}
			Player.enabled = true;
		}
	}
	void OnPress(){
		if(!Player.rigidbody.isKinematic){
			Player.rigidbody.velocity = Vector3.zero;
		}
		Player.enabled = false;
	}
}
