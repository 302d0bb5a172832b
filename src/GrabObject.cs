/*
 * Keeps this object at objectToFollow plus offset each frame; once that target is null, schedules
 * its destruction two seconds later.
 */
using UnityEngine;

public class GrabObject : MonoBehaviour {
public Transform objectToFollow;
public Vector3 offset;
    
    void Update () {
	if (objectToFollow != null){
	transform.position = objectToFollow.position + offset;
	}
	else
	Destroy(gameObject, 2);
	}
	
}
