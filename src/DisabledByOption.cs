using UnityEngine;

/// <summary>
/// Switches a mesh renderer or particle emission off, or lowers the emission rate, when the stored
/// graphics option is one of the flagged levels. It switches them back for unflagged levels.
/// </summary>
public class DisabledByOption : MonoBehaviour {
	public bool Render; //if true, then renderer gone.
	public bool FX; //if true, FX particle gone.
	public bool FX_Min; //if true, than emisson rate decreased.
	float fx_rate;
	public int fx_min_minus; 
	public string temp_opt; //temporary remember option settings.
	public string opt; //option settings for this object.
	public bool Low; //low settings
	public bool Normal; //normal settings.
	public bool High; //high settings.
	public bool check;
	void Awake(){
		temp_opt = PlayerPrefs.GetString ("Option_Graph");
		if(FX)
			fx_rate = gameObject.GetComponent<ParticleSystem> ().emissionRate; //record emission rate
		SetOpt();
	}
	void SetOpt(){
		if((Low && temp_opt == "Low") || (Normal && temp_opt == "Normal") || (High && temp_opt == "High")){
			if(Render)
				gameObject.GetComponent<MeshRenderer> ().enabled = false;
			if(FX){
				if(FX_Min){
					gameObject.GetComponent<ParticleSystem>().emissionRate = fx_rate - fx_min_minus;
				} else {
					gameObject.GetComponent<ParticleSystem>().enableEmission = false;
					gameObject.GetComponent<ParticleSystem>().renderer.enabled = false;
				}
			}
		}
		// An option string other than the three names matches neither block and leaves the object
		// as it is.
		if((!Low && temp_opt == "Low") || (!Normal && temp_opt == "Normal") || (!High && temp_opt == "High")){
			if(Render)
				gameObject.GetComponent<MeshRenderer> ().enabled = true;
			if(FX){
				if(FX_Min){
					gameObject.GetComponent<ParticleSystem>().emissionRate = fx_rate;
				} else {
					gameObject.GetComponent<ParticleSystem>().enableEmission = true;
					gameObject.GetComponent<ParticleSystem>().renderer.enabled = true;
				}
			}
		}
		check = true;
	}

	void Update () {
		// Polled every frame, so a change made in the options menu applies at once without a
		// reload.
		if(temp_opt !=  PlayerPrefs.GetString ("Option_Graph")){
			check = false;
			if(!check){
				temp_opt = PlayerPrefs.GetString ("Option_Graph");
				SetOpt();
			}
		}
	}
}
