/*
 * Lets the player pick up and put down this object's parent while standing in this trigger, with
 * TakeBtn shown only inside it. Press flips pressBtn, and Update acts on it. If pressBtn is set
 * with nothing held, Update runs Grab, which eases the parent to the player plus the GrabObject
 * offset over 0.3 seconds and then enables GrabObject. If pressBtn is cleared while something is
 * held, Update disables GrabObject and relabels the button Take.
 */
using UnityEngine;
using System.Collections;

public class GrabControl : MonoBehaviour {

public bool taken ;
public bool entered;
GameObject Player;
public GameObject TakeBtn;

private bool pressBtn;

		void OnTriggerEnter(Collider other)
			{
			if(other.tag == "Player")
			  {
			  TakeBtn.SetActive(true);
			  Player = other.gameObject;
			entered= true;
			  }
			}
		
		void OnTriggerExit(Collider other)
			{
			if(other.tag == "Player")
			  {
			  TakeBtn.SetActive(false);
			  Player = other.gameObject;
			 entered= false;
			  }
			}
	
	
	void Update()
		{
		// E works as the button: pressBtn starts a grab only when the player is inside the trigger
		// and nothing is held.
		if(Input.GetKeyDown(KeyCode.E)){ Press(); }
		if(pressBtn == true)
		{
		  if(taken ==false && entered == true)
		     {
		     StartCoroutine(Grab());
			 // taken is set at once, so later frames with pressBtn still true do not start another
			 // Grab.
			 taken = true;
		      }
		}
		if(pressBtn == false)
		{
		  if(taken == true)
		    {
			TakeBtn.transform.FindChild("Label").GetComponent<UILabel>().text = "Take";
			transform.parent.GetComponent<GrabObject>().enabled = false;
			taken = false;
		     }
		 }
		
		}
		
		
		void Press()
	{
	   // Outside the trigger Press changes nothing, so a held object can only be put down while
	   // entered is true.
	   if(entered && !taken)
	   {
	pressBtn =true;
	   }
	   if(entered && taken)
	   {
	   pressBtn = false;
	   }
	}
	
	
	IEnumerator Grab()
	{
	TakeBtn.transform.FindChild("Label").GetComponent<UILabel>().text = "Put";
	Player.rigidbody.isKinematic = true;
	yield return StartCoroutine(
			 MoveTo( transform.parent, 
					transform.parent.position,
					 Player.gameObject.transform.position +
					gameObject.transform.parent.GetComponent<GrabObject>().offset, 0.3f )
		);	
	
	transform.parent.GetComponent<GrabObject>().enabled = true;
	taken = true;
	Player.rigidbody.isKinematic = false;
	yield return null;
	}
	
	
	
	IEnumerator MoveTo( Transform thisTransform, Vector3 startPos, Vector3 endPos, float time )
     {
         var i = 0.0f;
         var rate = 1.0f/time;
         while( i < 1.0f )
         {
             i += Time.deltaTime * rate;
             thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			
             yield return null;
         }
     }
}
