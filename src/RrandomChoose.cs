/*
 * Picks one entry at random and disables the collider of every entry that differs from it.
 */
using UnityEngine;

public class RrandomChoose : MonoBehaviour {
	
	public	GameObject[]		Objects;
	
	void Start () {
		int ID = Random.Range(0, Objects.Length);
		for(int i = 0; i < Objects.Length; i++){
			if(Objects[i] != Objects[ID])
			Objects[i].GetComponent<Collider>().enabled = false;
		}
	}
}
