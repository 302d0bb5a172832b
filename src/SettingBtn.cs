/*
 * Serves as one of the graphics buttons, each with Option set to "Low", "Normal" or "High". Awake
 * stores "Normal" if nothing is saved and applies the quality level when this button's option
 * matches. Start highlights the saved button and slides its selector. A click saves the choice and
 * applies it, and resets the other buttons' color and slide.
 */
using UnityEngine;

public class SettingBtn : MonoBehaviour {
	public Transform Selector;
	public Transform Selector1;
	public Transform TempMove;
	public Transform TempMoveTo;
	public bool MoveTemp;
	public float Speed;
	public Color[] BtnStatus;
	public UISprite[] OtherBtns;
	public string Option;
	public Color RememberColor;

	void Awake(){
		if(!PlayerPrefs.HasKey ("Option_Graph")){
			PlayerPrefs.SetString ("Option_Graph","Normal");
		} 
		SetOption ();
		// Captured in Awake, before Start recolors the button, so SetColorBack restores the
		// unselected color.
		RememberColor = gameObject.GetComponent<UISprite> ().color;
	}

	void SetOption(){
		if (PlayerPrefs.GetString ("Option_Graph") == Option) {
			if(Option == "Low")
				QualitySettings.SetQualityLevel(2);
			if(Option == "Normal")
				QualitySettings.SetQualityLevel(1);
			if(Option == "High")
				QualitySettings.SetQualityLevel(0);
		}
	}

	void Start(){
		if(PlayerPrefs.GetString ("Option_Graph") == Option){
			TempMove = Selector;
			TempMoveTo = Selector1;
			MoveTemp = true;
			gameObject.GetComponent<UISprite>().color = BtnStatus[0];
		}
	}

	void OnClick () {
		TempMove = Selector;
		TempMoveTo = Selector1;
		MoveTemp = true;
		foreach (UISprite a in OtherBtns) {
			a.GetComponent<SettingBtn>().MoveTemp = false;
			a.GetComponent<SettingBtn>().SetColorBack();
		}
		gameObject.GetComponent<UISprite>().color = BtnStatus[0];
		PlayerPrefs.SetString ("Option_Graph",Option);
		SetOption ();
	}

	void Update(){
		if(MoveTemp){
			// Each frame covers a fraction of the remaining gap, divided by timeScale so it still
			// moves while paused. It stops within 0.0005 units.
			TempMove.position = Vector3.Lerp (TempMove.position, TempMoveTo.position, Time.deltaTime * Speed/Time.timeScale);
			if(Vector3.Distance(TempMove.position, TempMoveTo.position) < 0.0005f)
				MoveTemp = false;
		}
	}

	public void SetColorBack(){
		gameObject.GetComponent<UISprite>().color = RememberColor;
	}
}
