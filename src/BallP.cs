using UnityEngine;

/// <summary>
/// The player's ball: pushes its rigidbody by tilt, joystick or touch, turned by the camera's heading.
/// </summary>
public class BallP : MonoBehaviour {

	public bool Acs, Joystick, TouchControl;
	public float speed = 216;
	public Vector2 AcsCalibrateOffset;
	public UIJoystick joystick;

	void FixedUpdate () {
		Vector3 direction = Vector3.zero;
		if (Acs) {
			Vector2 tilt = (Vector2)Input.acceleration - AcsCalibrateOffset;
			direction = new Vector3 (tilt.x, 0, tilt.y);
		} else if (Joystick) {
			direction = new Vector3 (joystick.position.x, 0, joystick.position.y);
		} else if (TouchControl && Input.touchCount > 0) {
			// Screen up is forward.
			Vector2 offset = (Input.GetTouch (0).position - new Vector2 (Screen.width / 2f, Screen.height / 2f)).normalized;
			direction = new Vector3 (offset.x, 0, offset.y);
		}
		direction = Quaternion.Euler (0, Camera.main.transform.eulerAngles.y, 0) * direction;
		rigidbody.AddForce (direction * speed * Time.deltaTime);
	}

	/// <summary>
	/// A Tesla strike: the damage comes off the ball's HP.
	/// </summary>
	public void Eletricity (int dmg) {
		GetComponent<Stats> ().HP -= dmg;
	}
}
