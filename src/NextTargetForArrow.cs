/*
 * When the player enters, points the arrow at NextTarget and destroys this trigger, but only if
 * BeforTarget is unset.
 */
using UnityEngine;

public class NextTargetForArrow : MonoBehaviour {
	
	public Transform NextTarget;
	public Transform BeforTarget;
	public FollowArrow arrow;
	
	void OnTriggerEnter(Collider Player){
		
		if(Player.CompareTag("Player") && NextTarget != null && BeforTarget == null){
		arrow.target = NextTarget;
		Destroy(gameObject);
		}
		
			
		
	}
	
	 	void Update () {
		
	}
}
