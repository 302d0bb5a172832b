/*
 * Loads the "MainMenu" scene after restoring time scale 1, hiding the "Joystick" object five
 * parents up, and showing the loading panel if one is set.
 */
using UnityEngine;



public class MainMenuBtn: MonoBehaviour 
	{


		public GameObject LoadingPanel;
		public GameObject Interface;

		void OnClick()
		{
		    Time.timeScale=1;
		transform.parent.parent.parent.parent.parent.FindChild("Joystick").gameObject.SetActive(false);
		if(LoadingPanel!=null)
		{
			LoadingPanel.SetActive(true);
			Interface.SetActive(false);
		}
		Application.LoadLevel ("MainMenu");
			

		}



	}
