/*
 * Mirrors the saved EnergyCount total into this object's UILabel every frame, showing 0 when none
 * is saved.
 */
using UnityEngine;

public class EnergyCount : MonoBehaviour {
public int Count;
	
	void Update () 
	 {
		Count = PlayerPrefs.GetInt("EnergyCount");
     	gameObject.GetComponent<UILabel>().text = Count.ToString();
	 }
}
