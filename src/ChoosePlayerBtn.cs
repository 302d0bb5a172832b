/*
 * A mesh selection button that tints its parent's material slot 1: Status[0] unlocked, Status[1]
 * selected, Status[2] locked. It unlocks when the saved EnergyCount reaches cost. SetPlayerID
 * saves PlayerMeshID and copies materials onto PlayerCust.
 */
using UnityEngine;

public class ChoosePlayerBtn : MonoBehaviour {

	public int PlayerID;
	public Color[] Status;
	public int StatusID;
	public GameObject PlayerCust;
	public int cost;
	public bool Closed = true;
	void Start () {

		// StatusID only seeds the colour, and the checks below override it.
		switch (StatusID)
        {       
				case 0:
						gameObject.transform.parent.renderer.materials[1].color = Status[0];
                        break;
                case 1:
						gameObject.transform.parent.renderer.materials[1].color = Status[1];   
                        break;
                case 2:                                                
                        gameObject.transform.parent.renderer.materials[1].color = Status[2];
                    break;
        
        }
		// Example: EnergyCount 50 with cost 40 unlocks; with cost 60 the button stays Closed.
		int energy = PlayerPrefs.GetInt("EnergyCount");
		if(energy >= cost){
			Closed = false;
			gameObject.transform.parent.renderer.materials[1].color = Status[0];
		}
		if(Closed){
			gameObject.transform.parent.renderer.materials[1].color = Status[2];
		}
		// The saved selection is checked last, so it shows Status[1] even on a locked button.
		if(PlayerPrefs.GetInt("PlayerMeshID") == PlayerID){
			gameObject.transform.parent.renderer.materials[1].color = Status[1];
			}
	
	}
	
	void SetPlayerID(){
		if(!Closed){
			PlayerPrefs.SetInt("PlayerMeshID", PlayerID);
			gameObject.transform.parent.renderer.materials[1].color = Status[1];
			// Materials come from PlayerCust's SetMeshPlayer entry at its own ID, not from this
			// button's PlayerID.
			PlayerCust.renderer.materials[0] = PlayerCust.GetComponent<SetMeshPlayer>().mat[PlayerCust.GetComponent<SetMeshPlayer>().ID].mats[0];
			PlayerCust.renderer.materials[1] = PlayerCust.GetComponent<SetMeshPlayer>().mat[PlayerCust.GetComponent<SetMeshPlayer>().ID].mats[1];
			PlayerCust.renderer.materials[2] = PlayerCust.GetComponent<SetMeshPlayer>().mat[PlayerCust.GetComponent<SetMeshPlayer>().ID].mats[2];
		}
	}


	void Update () {
	if(PlayerPrefs.HasKey("PlayerMeshID")){
		// Unlocked buttons drop the highlight once another ID is saved.
		if (!Closed && PlayerID != PlayerPrefs.GetInt("PlayerMeshID")){
			gameObject.transform.parent.renderer.materials[1].color = Status[0];
			}
		}
	}
}
