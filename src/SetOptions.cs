/*
 * Turns on exactly one control scheme on BallP from "Options_Control": 0 for accelerometer, 1 for
 * joystick, 2 for touch. A missing key reads as 0, and other values leave the flags unchanged.
 */
using UnityEngine;

public class SetOptions : MonoBehaviour {
	public BallP PlayerControls;
	public GameObject Calibration;
	void Awake(){
		PlayerControls = gameObject.GetComponent<BallP>();
	}
	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("Options_Control") == 0){
			PlayerControls.Acs = true;
			PlayerControls.Joystick = false;
			PlayerControls.TouchControl = false;
		}
		if(PlayerPrefs.GetInt("Options_Control") == 1){
			PlayerControls.Joystick = true;
			PlayerControls.Acs = false;
			PlayerControls.TouchControl = false;
		}
		
		if(PlayerPrefs.GetInt("Options_Control") == 2){
			PlayerControls.TouchControl = true;
			PlayerControls.Acs = false;
			PlayerControls.Joystick = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
