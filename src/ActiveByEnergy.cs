/*
 * Each frame, once the referenced object's EnergyMachine reports full, sets this object's MoveAB
 * enabled state to ComponentStatus.
 */
using UnityEngine;

public class ActiveByEnergy : MonoBehaviour {
	
	public GameObject EnergyTriggerReciver;
	
	private bool done;
	
	public bool ComponentStatus;
	
	// Update is called once per frame
	void Update () {
		if(!done)
		{
			if(EnergyTriggerReciver.GetComponent<EnergyMachine>().isFull)
			{
				gameObject.GetComponent<MoveAB>().enabled = ComponentStatus;
			}
		}
	}
}
