/*
 * Each frame moves this object a fraction Time.deltaTime × speed of the remaining way toward
 * FollowingObject, so it eases in and slows as it gets close.
 */
using UnityEngine;

public class TouchControll : MonoBehaviour {

	public GameObject FollowingObject;
	public float speed;
	
	void Update () {
	
		Vector3 targetPos = FollowingObject.transform.position;
		gameObject.transform.position = Vector3.Lerp (gameObject.transform.position, targetPos, Time.deltaTime * speed);
	}
}
