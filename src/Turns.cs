/*
 * Rotates the object each frame. With random on, the y rate is redrawn every frame within plus or
 * minus range.
 */
using UnityEngine;

public class Turns : MonoBehaviour {
	
	public Vector3 dirrection;
	public float speed;
	
	public bool random;
	public float range;
	
	
	void Update () {
		
		if(random){
			dirrection.y = Random.Range(-1*range, range);
		}
		
		transform.Rotate(dirrection*Time.deltaTime*speed);
	
	}
}
