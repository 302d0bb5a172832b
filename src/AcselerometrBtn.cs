/*
 * Selects accelerometer control, which is value 0 of the shared "Options_Control" preference. It
 * tints itself with BtnStatus[0] and its touch and joystick sibling buttons with BtnStatus[1].
 * Awake restores this look when 0 is stored, and a click both applies and saves it. Both clear the
 * siblings' MoveTemp and start a slide of Selector toward Selector1, so only this button's slide
 * runs, and Update carries that slide out.
 */
using UnityEngine;

public class AcselerometrBtn : MonoBehaviour {
	
	public bool Menu;
	public Transform Selector;
	public Transform Selector1;
	public Transform TempMove;
	public Transform TempMoveTo;
	public Color[] BtnStatus;
	public TouchBtn touchBtn;
	public JoystickBtn JoyBtn;
	public bool MoveTemp;
	
		public float Speed;
		
		public BallP PlayerControls;
		
		public Color[] offColor;
		public Color[] onColor;
		public UISprite[] toogle;
		public UILabel labelStatic;
		
	void Awake()
	{
			
		if (PlayerPrefs.GetInt ("Options_Control") == 0) {
			
						TempMove = Selector;
						TempMoveTo = Selector1;
						MoveTemp = true;
						
						gameObject.GetComponent<UISprite> ().color = BtnStatus [0];
						touchBtn.GetComponent<UISprite> ().color = BtnStatus [1];
						JoyBtn.GetComponent<UISprite> ().color = BtnStatus [1];
			
						JoyBtn.MoveTemp = false;
						touchBtn.MoveTemp = false;
						
				}
			
		
	}
	
	void OnClick()
	{
		TempMove = Selector;
		TempMoveTo = Selector1;
		MoveTemp = true;
		
		gameObject.GetComponent<UISprite> ().color = BtnStatus [0];
		touchBtn.GetComponent<UISprite> ().color = BtnStatus [1];
		JoyBtn.GetComponent<UISprite> ().color = BtnStatus [1];
			
		JoyBtn.MoveTemp = false;
		touchBtn.MoveTemp = false;
		
		if (Menu == false) {
			
					PlayerPrefs.SetInt ("Options_Control", 0);
				
					// The player reference may be absent, as on a menu screen; then only the
					// preference is saved.
					if(PlayerControls)
					{
						PlayerControls.Acs=true;
						PlayerControls.Joystick=false;
						PlayerControls.TouchControl=false;
					}
			
				} else {
				
						PlayerPrefs.SetInt ("Options_Control", 0);
				}
	
	}

	
	void Update() {
		

		if (MoveTemp == true) {//если переменная стоит на true,тогда паралакс свитчит плавно
			
				// Time.deltaTime is already scaled by Time.timeScale, so dividing by it makes the
				// step follow real time; at timeScale 0.5 the step is not halved.
				TempMove.position = Vector3.Lerp (TempMove.position, TempMoveTo.position, Time.deltaTime * Speed/Time.timeScale);//перемещение
			
						if (Vector3.Distance (TempMove.position, TempMoveTo.position) < 0.0002f) {//когда достигнута нужная позиция,переменная стоит на false
								MoveTemp = false;			
						} 
			
				}		
		}
	}
