/*
 * Turns this object toward target, either easing with damping or snapping, while moving its
 * parent's angles toward Rotation, whose yaw the button handlers change. The start handlers zero
 * the player's velocity and disable BallP unless Player.Joystick or Player.Acs is set. The over
 * handlers re-enable it.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Look At CS")]
public class SmoothLookAt : MonoBehaviour {
	
	public	 Transform			target;
	
	public float 				damping = 6.0f;
	public bool 				smooth = true;
	public  float 				minDistance= 10.0f;
	public string 				property = string.Empty;
	
	public	Vector3				Rotation;
	public	Transform			rotationObj;
	public	float				RotSpeed;
	
	private Color 				color;
	private Transform 			_myTransform;
	private float 				alpha = 1.0f;
	
	private	bool 				left, right;
	public	BallP				Player;
	
	void 	Awake () {
		rotationObj = transform.parent;
		_myTransform = transform;
	}
	
	
	void 	Start () {	}
	
	
	void 	Update () {
		
		if(target){
			
			// Lerp clamps its factor, so once Time.time passes 1 second the parent's angles are
			// set straight to Rotation.
			rotationObj.eulerAngles = Vector3.Lerp(rotationObj.eulerAngles, Rotation, Time.time);
				
			if(smooth){
				Quaternion rotation = Quaternion.LookRotation(target.position - _myTransform.position);
				_myTransform.rotation = Quaternion.Slerp(_myTransform.rotation, 
				rotation, Time.deltaTime * damping);
			}else{
				// This rotates -forward onto the target direction, so the local back axis faces
				// the target. alpha eases toward 0 inside minDistance and toward 1 outside it.
				_myTransform.rotation = Quaternion.FromToRotation(-Vector3.forward , 
				(target.position - _myTransform.position).normalized);
				
				float dist = Vector3.Distance(target.position, _myTransform.position);
				if(dist < minDistance){
					alpha = Mathf.Lerp(alpha, 0, Time.deltaTime * 2);
				}else{
					alpha = Mathf.Lerp(alpha, 1, Time.deltaTime * 2);
				}
			}
		}
		
		if(left) Rotation.y += 10*Time.deltaTime*RotSpeed;
		if(right) Rotation.y -= 10*Time.deltaTime*RotSpeed;
	}
	
	/// <summary>
	/// leftStart sets the right flag, which lowers Rotation.y by 10*RotSpeed per second. rightStart
	/// sets left, which raises it.
	/// </summary>
	void 	leftStart(){
		if(!Player.rigidbody.isKinematic)Player.rigidbody.velocity = Vector3.zero;
		if(!Player.Joystick && !Player.Acs)Player.enabled = false;
		right = true;
	}
	void 	rightStart(){
		if(!Player.rigidbody.isKinematic)Player.rigidbody.velocity = Vector3.zero;
		if(!Player.Joystick && !Player.Acs)Player.enabled = false;
		left = true;
	}
	void 	leftOver(){
		if(!Player.Joystick && !Player.Acs)Player.enabled = true;
		right= false;
	}
	void 	rightOver(){
		if(!Player.Joystick && !Player.Acs)Player.enabled = true;
		left = false;
	}
	
	void 	enab(){
		if(!Player.Joystick && !Player.Acs)Player.enabled = true;
	}
	void 	dis(){
		if(!Player.Joystick && !Player.Acs)Player.enabled = false;
	}
}
