/*
 * Keeps an on/off option saved under "Option_" plus type, and shows toogle while it is on. If a
 * joystick is attached, the option being on turns its centerOnPress off. Start loads the saved
 * value, and each click flips it, saves it and recenters the joystick's base and ring.
 */
using UnityEngine;

public class Joy_Static : MonoBehaviour {


		public bool status;
		public GameObject toogle;
		
		public string type;

		public UIJoystick joy;



	void Start()
	{
		// With no saved key, status and toogle keep their values from the scene.
		if (PlayerPrefs.HasKey("Option_" + type)) {
			if (PlayerPrefs.GetInt ("Option_" + type) == 1) {
				
				if(joy)
						joy.centerOnPress=false;
						
								toogle.SetActive(true);
								status=true;
						}
			
			
			if (PlayerPrefs.GetInt ("Option_" + type) == 0) {
				
				if(joy)
					joy.centerOnPress=true;
				
				toogle.SetActive(false);
				status=false;
				
				}
		} 
		

		
		
	}
	
	void OnClick()
	{
		
		
		if(status==false)
		{

					toogle.SetActive(true);
					status=true;
					
					
					PlayerPrefs.SetInt("Option_"+type,1);

					if(joy)
					{
						joy.gameObject.transform.FindChild("JoyStickBase").localPosition=Vector3.zero;
						joy.gameObject.transform.FindChild("joystickRing").localPosition=Vector3.zero;
						joy.centerOnPress=false;
					}
		}
		else if(status==true)
		{
			
					toogle.SetActive(false);
					status=false;
					
					
					PlayerPrefs.SetInt("Option_"+type,0);

					if(joy)
					{
						joy.gameObject.transform.FindChild("JoyStickBase").localPosition=Vector3.zero;
						joy.gameObject.transform.FindChild("joystickRing").localPosition=Vector3.zero;
						joy.centerOnPress=true;
					}
		}

		
		
		
		
		
		
		
	}
	
}
