/*
 * Spins the object each frame by Dirrection times speed, independent of frame rate.
 */
using UnityEngine;

public class RotationObj : MonoBehaviour {

	public Vector3 Dirrection;
	public float speed;
	
	void Update () {

		transform.Rotate(Dirrection*Time.deltaTime*speed);

	
	}
}
