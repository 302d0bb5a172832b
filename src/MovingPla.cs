/*
 * Parents the player to this platform while MoveAB reports movement and the player is touching it,
 * so the player rides along. When movement stops or contact ends, it unparents the player and
 * resets its scale to one.
 */
using UnityEngine;

public class MovingPla : MonoBehaviour {
	
	public GameObject Player;
	
	public  bool inTrigger;

	
	 void Update () {
		
		if(gameObject.GetComponent<MoveAB>().ismove == false && inTrigger == true){
			Player.transform.parent = null;
			Player.transform.localScale = new Vector3(1,1,1);
		}
		if(gameObject.GetComponent<MoveAB>().ismove == true && inTrigger == true){
		Player.transform.parent = gameObject.transform;
		}

	}
	void OnCollisionEnter(Collision coll){
		
		if(coll.gameObject.tag == "Player"){
			inTrigger = true;

		}
		
	}
	void OnCollisionExit(Collision coll){
		if(coll.gameObject.tag == "Player"){
			inTrigger = false;
			Player.transform.parent = null;
			Player.transform.localScale = new Vector3(1,1,1);
		}
	}
	
}
