/*
 * Each frame, eases this object toward FollowingObject plus offset, closing a deltaTime*speed
 * share of the gap, and turns it to face target.
 */
using UnityEngine;

public class FollowArrow : MonoBehaviour {

 public GameObject FollowingObject;
 public Vector3 offset;
 public float speed;
 public  Transform target;
	
// Update is called once per frame
void Update ()
	{
	 gameObject.transform.position = Vector3.Lerp (gameObject.transform.position,FollowingObject.transform.position + offset,Time.deltaTime*speed);
	 gameObject.transform.LookAt(target);
	}

}
