/*
 * When an object tagged Tag enters, calls CallFor on it with OptionForCall. With DestroyBool set,
 * it also plays AudioFX on that object and destroys this trigger.
 */
using UnityEngine;



	public class SendMessage : MonoBehaviour {
	
		public string Tag;
		public string CallFor;
		public int OptionForCall;
		
		
		public AudioClip AudioFX;
		
		public bool DestroyBool;
		
		void OnTriggerEnter(Collider other){
 		if(other.gameObject.tag == Tag){
			other.gameObject.SendMessage(CallFor, OptionForCall);
			if(DestroyBool){
					other.gameObject.audio.clip = AudioFX;
					other.gameObject.audio.Play();
				Destroy(gameObject);
			}
		}
	}
}
