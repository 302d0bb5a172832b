/*
 * On start, finds the object tagged Adv and shows or hides its banner according to on; nothing
 * happens if no such object exists.
 */
using UnityEngine;

public class AdmobEnab : MonoBehaviour {


public bool on;
	// Use this for initialization
	void Start () {
			if (!on &&  GameObject.FindGameObjectWithTag ("Adv")!= null) { 
				GameObject.FindGameObjectWithTag ("Adv").GetComponent<AdmobMIRETRA> ().hideBanner ();
			}

			if (on &&  GameObject.FindGameObjectWithTag ("Adv") != null) { 
			
			GameObject.FindGameObjectWithTag("Adv").GetComponent<AdmobMIRETRA>().showBanner();
		
		}
	}
}
