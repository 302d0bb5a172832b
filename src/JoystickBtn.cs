/*
 * Joystick counterpart of the accelerometer button: it owns value 1 of "Options_Control", recolors
 * itself and its two siblings, and slides Selector toward Selector1. It also drives the toogle
 * sprites and labelStatic, which take onColor and are clickable only while joystick control is
 * stored. Update rereads the preference every frame, so they follow a choice made by any of the
 * buttons, not just this one.
 */
using UnityEngine;

public class JoystickBtn : MonoBehaviour {

	public bool Menu;
	public Transform Selector;
	public Transform Selector1;
	public Transform TempMove;
	public Transform TempMoveTo;
	public Color[] BtnStatus;
	public TouchBtn touchBtn;
	public AcselerometrBtn AcsBtn;
	public bool MoveTemp;

		public float Speed;

		public BallP PlayerControls;

		public Color[] offColor;
		public Color[] onColor;
		public UISprite[] toogle;
		public UILabel labelStatic;


	void Awake()
	{
		
		if (PlayerPrefs.GetInt ("Options_Control") == 1) {
				toogle[0].color=onColor[0];
				toogle[1].color=onColor[1];
				labelStatic.color=onColor[0];
				labelStatic.collider.enabled=true;
						TempMove = Selector;
						TempMoveTo = Selector1;
						MoveTemp = true;

						touchBtn.MoveTemp = false;
						AcsBtn.MoveTemp = false;
						
						gameObject.GetComponent<UISprite> ().color = BtnStatus [0];
						touchBtn.GetComponent<UISprite> ().color = BtnStatus [1];
						AcsBtn.GetComponent<UISprite> ().color = BtnStatus [1];
				}
		
		
		// Any other value, including the 0 returned for a key never saved, shows offColor and
		// disables labelStatic's collider so it cannot be clicked.
		if (PlayerPrefs.GetInt ("Options_Control") != 1) {
				toogle[0].color=offColor[0];
				toogle[1].color=offColor[1];
				labelStatic.color=offColor[0];
				labelStatic.collider.enabled=false;
				}
	}

	void OnClick()
	{
		TempMove = Selector;
		TempMoveTo = Selector1;
		MoveTemp = true;

		touchBtn.MoveTemp = false;
		AcsBtn.MoveTemp = false;
		
		gameObject.GetComponent<UISprite> ().color = BtnStatus [0];
		touchBtn.GetComponent<UISprite> ().color = BtnStatus [1];
		AcsBtn.GetComponent<UISprite> ().color = BtnStatus [1];
		
		// When Menu is false and a player is set, the player's flags are switched so that only
		// Joystick is on; in both branches the choice is saved.
		if (Menu == false) {
		
				PlayerPrefs.SetInt ("Options_Control", 1);
				
				if(PlayerControls)
				{
					PlayerControls.Joystick=true;
					PlayerControls.Acs=false;
					PlayerControls.TouchControl=false;
				}
		
		} else {
		
				PlayerPrefs.SetInt ("Options_Control", 1);
		}
	
	}

	void Update()
	{
		if (PlayerPrefs.GetInt ("Options_Control") == 1) {
			toogle[0].color=onColor[0];
			toogle[1].color=onColor[1];
			labelStatic.color=onColor[0];
			labelStatic.collider.enabled=true;
		}
		
		
		if (PlayerPrefs.GetInt ("Options_Control") != 1) {
			toogle[0].color=offColor[0];
			toogle[1].color=offColor[1];
			labelStatic.color=offColor[0];
			labelStatic.collider.enabled=false;
		}
		
		
		if (MoveTemp == true) {//если переменная стоит на true,тогда паралакс свитчит плавно
			
				TempMove.position = Vector3.Lerp (TempMove.position, TempMoveTo.position, Time.deltaTime * Speed/Time.timeScale);//перемещение
			
						// Lerp closes only a fraction of the gap each frame and never lands
						// exactly on the target, so the 0.0002 threshold is what ends the slide.
						if (Vector3.Distance (TempMove.position, TempMoveTo.position) < 0.0002f) {//когда достигнута нужная позиция,переменная стоит на false
								MoveTemp = false;			
						} 
			
				}
			
		
		}





}
