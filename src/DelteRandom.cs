using UnityEngine;

public class DelteRandom : MonoBehaviour {

	// Use this for initialization
	void Start () {

     	// With integer arguments, Random.Range excludes the top, so the delay is 1, 2 or 3
     	// seconds.
     	Destroy(this.gameObject, Random.Range(1,4));
	}
	
}
