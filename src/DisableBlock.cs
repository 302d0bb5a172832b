/*
 * Watches Activation until either a full EnergyMachine or a Button3D that is ON is found. It then
 * plays the animation and sound on each AnimationGameObject, and starts BridgeOpen.
 */
using UnityEngine;
using System.Collections;

public class DisableBlock : MonoBehaviour {
	public GameObject[] AnimationGameObjects; 
	public bool Open, enter;
	GameObject player;
	public GameObject Activation;
	public GameObject[] Bridge;
	public AudioClip BridgeOpenS;
	
	void Update(){
		
		if(Activation != null)
		{
		 // Open is set after the first success, so this runs once.
		 if (!Open && (Activation.GetComponent<EnergyMachine>() != null && Activation.GetComponent<EnergyMachine>().isFull|| Activation.GetComponent<Button3D>()!= null && Activation.GetComponent<Button3D>().ON)){
	        	foreach(GameObject AnimationGameObject in AnimationGameObjects)
	        	{
	        		AnimationGameObject.animation.Play();
		        	AnimationGameObject.audio.Play();
	        	}
				// An assigned but empty Bridge array still starts the coroutine.
				if(Bridge != null){
						StartCoroutine(BridgeOpen());}
				Open = true;
	    	
		   }
		}
   
	}
	IEnumerator BridgeOpen(){
		// Waits for the first animated object's clip length, so AnimationGameObjects needs at
		// least one entry with a clip.
		yield return new WaitForSeconds (AnimationGameObjects[0].animation.clip.length);
		foreach (GameObject Br in Bridge){
			Br.rigidbody.WakeUp();
			Br.audio.clip = BridgeOpenS;
			Br.audio.Play();}
		yield return new WaitForSeconds (1f);
	
	}
}
