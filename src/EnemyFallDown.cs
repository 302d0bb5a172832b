using UnityEngine;

public class EnemyFallDown : MonoBehaviour {
		// Update is called once per frame
	void Update () {
		// Enemies that fall below y -10 are removed.
		if(transform.position.y <= -10){
			Destroy(gameObject);
		}
	}
}
