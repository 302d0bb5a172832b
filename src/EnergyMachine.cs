/*
 * A charging station the player feeds with energy inside its trigger. Each entry moves up to the
 * remaining need from Player's Stats into TempEnergy. It then scales Reciver along one axis toward
 * ReciverScaleMax in proportion to the charge. When the need is met exactly, it sets isFull and
 * recolours the wires and extra renderers to WireOn, which DisableBlock reads.
 */
using UnityEngine;
using System.Collections;

public class EnergyMachine : MonoBehaviour {
	public GameObject Player;
	public GameObject PlayerEnergySphere;
	public bool inTrigger, Done, isFull;
	public float EnergyNeed;
	public GameObject Reciver;
	public float ReciverScaleMax; 
	public float TempEnergy;
	public string AxisReciverScale;
	public GameObject[] WireLine;
	public Color WireOn, WireOff;
	
	public Color[] PlayerIn;
	public Renderer PlayerInObj;
	public float PlayerEnergy;
	void Start(){
	// Only the wire at wire_n starts in the off colour.
	WireLine[wire_n].renderer.material.color = WireOff;

		}

	private Vector3  TempReciverScale;
	public float SpeedFill;
	public Renderer[] dop;
	public Renderer DopColorForChange;
	public int DopColor_N;

	public AudioClip ChargeSound;
	public AudioClip DoneSound;
	
	public int wire_n;

	IEnumerator OnTriggerEnter( Collider col ) {	
		// A full machine ignores the player.
		if(col.tag == "Player" && EnergyNeed != TempEnergy){
				PlayerInObj.material.color = PlayerIn[0];
			if(col.GetComponent<Stats>().Energy != 0 && !Done){
				// Example: need 100, stored 30, player 50 gives EnergyGet 70; the player's 50 all
				// goes in, leaving 80. A player with 90 gives 70 and keeps 20.
				float EnergyGet = EnergyNeed - TempEnergy;
				
				if (Player.GetComponent<Stats>().Energy <= EnergyGet){
					TempEnergy += Player.GetComponent<Stats>().Energy;
					Player.GetComponent<Stats>().Energy = 0;}
				if (Player.GetComponent<Stats>().Energy > EnergyGet){
					TempEnergy += EnergyGet;
					// The player loses EnergyGet truncated to an integer, while TempEnergy gains
					// the full value.
					Player.GetComponent<Stats>().Energy -= (int)EnergyGet;}

				inTrigger = true;
				if(Reciver != null){
				  TempReciverScale = Reciver.transform.localScale;
				 audio.clip = ChargeSound;
				 audio.Play();
					// The scale animation finishes before the code below runs.
					if(AxisReciverScale == "y") {
						yield return StartCoroutine(ScaleTo(Reciver.transform
					                                    , Reciver.transform.localScale
					                                    , new Vector3 (Reciver.transform.localScale.x, ReciverScaleMax * (TempEnergy/EnergyNeed) , Reciver.transform.localScale.z)
					                                    , SpeedFill));
						}
					
					
					if(AxisReciverScale == "x") {
						yield return StartCoroutine(ScaleTo(Reciver.transform,
					                                            Reciver.transform.localScale,
					                                            new Vector3 (ReciverScaleMax * (TempEnergy/EnergyNeed) , Reciver.transform.localScale.y , Reciver.transform.localScale.z),
					                                            SpeedFill));
						}
					if(AxisReciverScale == "z") {
						yield return StartCoroutine(ScaleTo(Reciver.transform,
					                                            Reciver.transform.localScale,
					                                            new Vector3 (Reciver.transform.localScale.x , Reciver.transform.localScale.y , ReciverScaleMax * (TempEnergy/EnergyNeed)),
					                                            SpeedFill));
						}} 
				// After the wait, Done is false if the player already left. Otherwise it blocks
				// another transfer during the same stay.
				Done = inTrigger;
				// Exact equality holds because the transfer adds exactly the remaining need.
				if(TempEnergy == EnergyNeed){
					audio.clip = DoneSound;
					audio.Play();
					isFull = true;
					foreach(GameObject wire in WireLine){
						wire.renderer.material.color = WireOn;
							if(DopColorForChange != null){
						DopColorForChange.renderer.materials[DopColor_N].color = WireOn;}
						if(dop != null){
							foreach(Renderer extra in dop){
								extra.material.color = WireOn;}
							
							}

					}
				}
			}
		}
	}
	
	/// <summary>
	/// Leaving resets the indicator and Done only while the machine is not full.
	/// </summary>
	void OnTriggerExit( Collider col ) {
		if(col.tag == "Player" && EnergyNeed != TempEnergy){
			PlayerInObj.material.color = PlayerIn[1];
			Done = false;
			inTrigger = false;
		}
	}
	void Update(){
		PlayerEnergy = Player.GetComponent<Stats>().Energy;
		// The sphere grows 1 percent per energy unit, so 50 energy scales it to 1.5.
		PlayerEnergySphere.transform.localScale = new Vector3(1 + 0.01f*PlayerEnergy, 1 + 0.01f*PlayerEnergy, 1 + 0.01f*PlayerEnergy);
	}
	
	IEnumerator ScaleTo ( Transform thisTransform, Vector3 startScal, Vector3 endScal, float time ) {
		float i = 0.0f;
		// i grows by deltaTime/time per frame; Lerp clamps at 1, so the last frame lands on
		// endScal.
		float rate = 1.0f / time;
		while ( i < 1.0f ) {
			i += Time.deltaTime * rate;
			thisTransform.localScale = Vector3.Lerp( startScal, endScal, i ); 
			yield return null;
		} 
	} 
}
