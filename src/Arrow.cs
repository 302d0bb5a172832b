/*
 * Marks one step: once its enabled condition holds (button on, energy machine full, or player
 * energy at max), it plays its child's finish animation, reveals NextArrow and removes itself.
 */
using UnityEngine;
using System.Collections;

public class Arrow : MonoBehaviour {
	
	public bool Button;
	public Button3D ButtonObj;
	
	public bool EnergyReciver;
	public EnergyMachine EnergyObj;
	
	public bool EnergyCheck;
	public Stats Player;
	
	public GameObject NextArrow;

	// Update is called once per frame
	void Update () {
		if (Button == true && ButtonObj.ON == true){
			ArrowDone();
			
		}
		if (EnergyReciver == true && EnergyObj.isFull == true){
			ArrowDone();	
		}
		
		// Needs exact equality, so energy above EnergyMax never completes this check.
		if (EnergyCheck == true && Player.totalEnergy == Player.EnergyMax){
			ArrowDone();	
		}
	}
	
	void ArrowDone()
	{
		// Clearing the flags keeps Update from calling ArrowDone again on the frames before
		// destruction.
		if (Button == true)
		Button = false;
		
		if (EnergyReciver == true)
		EnergyReciver = false;
		
		if (EnergyCheck == true)
		EnergyCheck = false;
		
		
		
		gameObject.transform.GetChild(0).animation.Play("ArrowDone");
		
		if (NextArrow != null){
			NextArrow.SetActive(true);
			// Show is private but reachable here because NextArrow holds the same class.
			NextArrow.GetComponent<Arrow>().Show();
		}
		
		// Destroyed once the child's finish clip has played.
		Destroy(gameObject, gameObject.transform.GetChild(0).animation["ArrowDone"].length);
	}
	
	
	void Show()
	{
		StartCoroutine(ShowIE());
	}
	
	IEnumerator ShowIE()
	{
		// The Arrow clip starts only after the show clip's full length.
		gameObject.transform.GetChild(0).animation.Play("ArrowShow");
		
		yield return new WaitForSeconds(gameObject.transform.GetChild(0).animation["ArrowShow"].length);
		
		gameObject.transform.GetChild(0).animation.Play("Arrow");
	}
}
