/*
 * Takes the current tilt as a zero point on click, hands it to the player as AcsCalibrateOffset,
 * and each frame measures how far the tilt has moved from it. Within 0.2 on both axes Toggle
 * shows. Beyond 0.4 on either axis the sprite turns Status[1] and allow goes false.
 */
using UnityEngine;


public class Calibrate : MonoBehaviour
{

		public Vector2 AcsCalibrate;
		public Vector2 Acs;
			public Vector2 AcsTemp;
		
			public UISprite Toggle;
			public BallP Player;
				public bool allow;
					public Color[] Status;

		void OnClick()
		{
			AcsCalibrate = Input.acceleration;
			Player.AcsCalibrateOffset=AcsCalibrate;
			Toggle.enabled=true;
		}

		void Update()
		{
			Acs= Input.acceleration;
			AcsTemp=Acs-AcsCalibrate;

		// allow comes from the 0.4 checks of the previous frame, so Toggle is frozen after a large
		// tilt until the device returns; a value of exactly 0.2 matches neither test and leaves
		// Toggle as it was.
		if (AcsTemp.x>0.2f||AcsTemp.x<-0.2f||AcsTemp.y>0.2f||AcsTemp.y<-0.2f) {
				if(allow)
				{
						Toggle.enabled=false;
						GetComponent<UISprite>().color=Status[0];
				}
		}

		if (AcsTemp.x<0.2f&&AcsTemp.x>-0.2f&&AcsTemp.y<0.2f&&AcsTemp.y>-0.2f) {
				if(allow)
				{
						Toggle.enabled=true;
						GetComponent<UISprite>().color=Status[0];
				}
		}


		if (AcsTemp.x>0.4f||AcsTemp.x<-0.4f||AcsTemp.y>0.4f||AcsTemp.y<-0.4f) {
						allow=false;
						GetComponent<UISprite>().color=Status[1];
				}
				
				
				if (AcsTemp.x<0.4f&&AcsTemp.x>-0.4f&&AcsTemp.y<0.4f&&AcsTemp.y>-0.4f) {
					allow=true;
						GetComponent<UISprite>().color=Status[0];
				}

				
		}
}
