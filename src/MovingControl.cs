/*
 * Sets isMoving each frame to whether the rigidbody is awake and standing on ground.
 */
using UnityEngine;

public class MovingControl : MonoBehaviour {
	
	
	public bool isMoving;
	
	float distToGround;

	void Start(){
		distToGround = collider.bounds.extents.y;
	}
	bool IsGrounded(){
		// The ray reaches 0.1 past the collider's bottom, because extents.y is half its height.
		return Physics.Raycast(transform.position, -Vector3.up, distToGround + 0.1f);
	}
	
	 void Update () {
	
		if(gameObject.rigidbody.IsSleeping() == false && IsGrounded()) { 
		isMoving = true;
		}
		else{
		isMoving = false;
		}

	
	}
	
}
