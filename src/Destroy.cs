/*
 * Destroys its GameObject after delay seconds at start when on is set, or at once through
 * DestroyObj.
 */
using UnityEngine;

public class Destroy : MonoBehaviour {
	public bool on;

	public float delay;
    void Start()
    {
	if(on){
            Destroy(this.gameObject, delay);}
    }
	
	public void DestroyObj(){
		Destroy(this.gameObject);
	}
}
