/*
 * Damages the player on contact. Each new hit removes 10 HP and plays a sound from a temporary
 * object, and continued contact removes 1 HP per second and shows a red overlay.
 */
using UnityEngine;

public class Saw : MonoBehaviour {
	
	public float Damage;
	public AudioClip HitS;
	
	void OnCollisionEnter(Collision col){
		
		if(col.gameObject.tag == "Player"){
			// The sound plays from a separate object at the saw's position, which carries a
			// Destroy component switched on with a delay of 1.
			GameObject obj = new GameObject();
			obj.AddComponent<AudioSource>();
			obj.AddComponent<Destroy>();
			
			obj.GetComponent<Destroy>().on = true;
			obj.GetComponent<Destroy>().delay = 1;
			
			obj.audio.playOnAwake = false;
			obj.audio.rolloffMode = AudioRolloffMode.Logarithmic;
			obj.audio.loop = false;
			obj.audio.volume = 1;
			obj.audio.minDistance = 10;
			obj.transform.position = gameObject.transform.position;
			obj.audio.clip = HitS;
			obj.audio.Play();
			
			col.gameObject.GetComponent<Stats>().HP -= 10;
				
		}
	}
	
	void OnCollisionStay(Collision col){
		
		if(col.gameObject.tag == "Player"){
			
			
			col.gameObject.GetComponent<Stats>().HP -= 1*Time.deltaTime;
			
			GameObject Hit = GameObject.FindGameObjectWithTag("Hit");
			
			if(Hit){
				Hit.GetComponent<HitDark>().Hit_Overlay("Laser", 0.5f, Color.red, 0.5f, 0.4f);
			}
		}
		
	}
}
