/*
 * Runs a level's start and end sequences. With IfStart set, Start plays this object's animation
 * and sound and keeps the player kinematic for the clip's length, then hands control back to
 * BallP. Otherwise, a Player entering the trigger with HP above 0 is parented here, stopped and
 * eased onto this transform. PlayAnim then waits 1.5 seconds, calls Finish.Start_Finish, plays the
 * parent's animation and win sound, and swaps camera control before deactivating the grandparent.
 */
using UnityEngine;
using System.Collections;

public class GameManager : MonoBehaviour {

public GameObject Player;
public bool IfStart;
public bool end;
public  Transform TempMove;
public  Transform TempMoveTo;
public  bool MoveTemp;
public AudioClip WinS;
public AudioClip StartS;
public float A_time;

	
	void Start () 
	{
	 StartCoroutine(PlayAnim());
	}
	private void Update()
	{
		if (MoveTemp) 
			{
			TempMove.position = Vector3.Lerp(TempMove.position, TempMoveTo.position, Time.deltaTime * A_time);
			// A Lerp by a time share never quite arrives, so the ease stops once within 0.5 units.
			if (Vector3.Distance(TempMove.position,TempMoveTo.position) < 0.5f)
				{
				MoveTemp = false;
				}
			}
	}
	
	private void OnTriggerEnter(Collider other)
	{
	if(!IfStart && other.tag == "Player" && other.GetComponent<Stats>().HP > 0)
	{
	Player.transform.parent = gameObject.transform;
	Player.GetComponent<BallP>().enabled = false;
	Player.rigidbody.velocity = Vector3.zero;
	TempMove = Player.transform;
	TempMoveTo = transform;
	MoveTemp = true;
	
	end=true;
	StartCoroutine(PlayAnim());
	}
	}
	
	IEnumerator PlayAnim()
	 {
	 if(IfStart)
	 {
        animation.Play();
		audio.clip = StartS;
		audio.Play();
		Player.rigidbody.isKinematic = true;
		yield return new WaitForSeconds(animation.clip.length);
		Player.transform.parent = null;
       Player.rigidbody.isKinematic =false;
	   Player.GetComponent<BallP>().enabled = true;
	  }
	 
	  if(end)
	  {
	  Player.transform.FindChild("Energy").audio.Stop();
	  yield return new WaitForSeconds(1.5f);
	  Player.rigidbody.isKinematic = true;
	  Camera.main.GetComponent<SmoothLookAt>().enabled = false;
	  
	  gameObject.GetComponent<Finish>().Start_Finish();
	  
		transform.parent.animation.Play();
		
		audio.clip = WinS;
		audio.Play();
		
	  // Camera control switches after a third of the parent's clip, and RotationObj runs 3 seconds
	  // longer.
	  yield return new WaitForSeconds(transform.parent.animation.clip.length/3);
	   Camera.main.transform.parent.GetComponent<TouchControll>().enabled = false;
	  Camera.main.transform.GetComponent<RotationObj>().enabled = true;
	  yield return new WaitForSeconds(3f);
	  
	  Camera.main.transform.GetComponent<RotationObj>().enabled = false;
	  
	  transform.parent.parent.gameObject.SetActive(false);
	  }
     }
}
