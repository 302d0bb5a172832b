/*
 * Each frame, reads HP, Energy and EnergyMax from Stats and eases the x scale of LifeBar and
 * EnergyBar toward that share of maxXLife and maxXEnergy. The y scale stays fixed at 59 and z at
 * 1, and MaxLife comes from the inspector.
 */
using UnityEngine;

public class Life_Energy : MonoBehaviour
{
private float Life;
public float MaxLife;
public GameObject LifeBar;
public float maxXLife;
 
public float Energy;
private float MaxEnergy;
public float maxXEnergy;

public GameObject EnergyBar;
		
public Stats Player;

public float Speed;
	void Update()
	{
		Life = Player.HP;
		Energy = Player.Energy;
		MaxEnergy = Player.EnergyMax;
	// Easing stops within 0.2 units of the target; for example, Energy 30 of EnergyMax 60 with
	// maxXEnergy 400 aims at an x of 200.
	if (Vector3.Distance(EnergyBar.transform.localScale, new Vector3(Energy / MaxEnergy * maxXEnergy,59,1)) > 0.2f) 
		{
		// Each frame the bar closes a deltaTime*Speed share of the gap to its target.
		EnergyBar.transform.localScale = Vector3.Lerp(EnergyBar.transform.localScale, new Vector3(Energy / MaxEnergy * maxXEnergy,59,1), 
		                                         Time.deltaTime * Speed);
	
		}                                      
		                                       
	if (Vector3.Distance(LifeBar.transform.localScale, new Vector3(Life / MaxLife * maxXLife,59,1)) > 0.2f) 
		{
		LifeBar.transform.localScale = Vector3.Lerp(LifeBar.transform.localScale, new Vector3(Life / MaxLife * maxXLife,59,1), 
		                                         Time.deltaTime * Speed);
	
		}                                      
		
	}
}
