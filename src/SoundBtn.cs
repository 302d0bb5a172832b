/*
 * Turns a sound option, "Option_Music" or "Option_SFX", on or off, stored as 1 or 0. Start mirrors
 * the stored value onto toogle. For Music, each change asks the "Music"-tagged object to Check.
 */
using UnityEngine;

public class SoundBtn : MonoBehaviour {
	public string type; // "Music" or "SFX".
	public bool status; //true - is ON, false is OFF.
	public GameObject toogle; //while status is true, toggle is ON.
	public UIScrollBar volume;
 
	void Start () {
		if(PlayerPrefs.GetInt ("Option_"+type).Equals(1)){
			toogle.SetActive(true);
			status = true;
		}
		if(PlayerPrefs.GetInt ("Option_"+type).Equals(0)){
			toogle.SetActive (false);
			status =false;
		}
	}

	void OnClick () {
		if(!status){
			toogle.SetActive(true);
			status = true;
			PlayerPrefs.SetInt("Option_"+type,1);
			if(type == "Music")
				GameObject.FindGameObjectWithTag("Music").GetComponent<Music>().Check();
			// The return stops the next block from flipping the value straight back.
			return;
		}
		if(status){
			toogle.SetActive(false);
			status = false;
			PlayerPrefs.SetInt("Option_"+type,0);
			if(type == "Music")
				GameObject.FindGameObjectWithTag("Music").GetComponent<Music>().Check();
			return;
		}
	}
}
