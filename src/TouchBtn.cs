/*
 * Selects touch control within a group alongside the accelerometer and joystick buttons. Awake
 * highlights it and slides its selector when "Options_Control" is 2. A click does the same, stops
 * the other buttons' slides, dims them, and saves 2. Outside the menu it also switches
 * PlayerControls to touch at once.
 */
using UnityEngine;

public class TouchBtn : MonoBehaviour {
	public bool Menu;
	public Transform Selector;
	public Transform Selector1;
	public Transform TempMove;
	public Transform TempMoveTo;
	public Color[] BtnStatus;
	public AcselerometrBtn AcsBtn;
	public JoystickBtn JoyBtn;
	public bool MoveTemp;
	public float Speed;
	public BallP PlayerControls;

	void Awake () {
		if (PlayerPrefs.GetInt ("Options_Control") == 2) {
			TempMove = Selector;
			TempMoveTo = Selector1;
			MoveTemp = true;
			AcsBtn.MoveTemp = false;
			JoyBtn.MoveTemp = false;
			gameObject.GetComponent<UISprite> ().color = BtnStatus [0];
			AcsBtn.GetComponent<UISprite> ().color = BtnStatus [1];
			JoyBtn.GetComponent<UISprite> ().color = BtnStatus [1];
		}
	}

	void OnClick(){
		TempMove = Selector;
		TempMoveTo = Selector1;
		MoveTemp = true;
		AcsBtn.MoveTemp = false;
		JoyBtn.MoveTemp = false;
		gameObject.GetComponent<UISprite> ().color = BtnStatus [0];
		AcsBtn.GetComponent<UISprite> ().color = BtnStatus [1];
		JoyBtn.GetComponent<UISprite> ().color = BtnStatus [1];
		// Both branches save 2; only in game is a PlayerControls present to update.
		if (!Menu) {
			PlayerPrefs.SetInt ("Options_Control", 2);
			if(PlayerControls){
				PlayerControls.TouchControl = true;
				PlayerControls.Acs = false;
				PlayerControls.Joystick = false;
			}
		}else{
			PlayerPrefs.SetInt ("Options_Control", 2);
		}
	}

	void Update(){
		if(MoveTemp){
			// Eases toward Selector1 each frame, independent of timeScale, and stops within 0.0002
			// units.
			TempMove.position = Vector3.Lerp (TempMove.position, TempMoveTo.position, Time.deltaTime * Speed/Time.timeScale);
			if(Vector3.Distance(TempMove.position, TempMoveTo.position) < 0.0002f)
				MoveTemp = false;
		}
	}
}
