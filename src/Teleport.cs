/*
 * Moves the player between paired portals. Each frame Update compares the player's distance with
 * MinDistanse, sets Near, and starts OpenTeleport or CloseTeleport, which play sound, particles
 * and the parent's animation; inAction blocks a new one until the clip ends. Only when Near and
 * Open are both true does a player entering the trigger get carried over: control and collider go
 * off, the ball is placed below DestinationTeleport and pushed, and the destination portal
 * animates before the collider comes back.
 */
using UnityEngine;
using System.Collections;

public class Teleport : MonoBehaviour
{
	public GameObject DestinationTeleport;
	public float MinDistanse;
	public GameObject Player;
	public bool Near = false, Open = false, inAction = false;
	public float Force;
	public AudioClip Sound;
	public ParticleSystem IN_P, OUT_P;

	IEnumerator OnTriggerEnter (Collider col)
	{
		Vector3 Destination = DestinationTeleport.transform.position;
		// Lands the player 4.5 units below the destination portal's origin.
		Destination.y -= 4.5f;

		if (Near && Open && col.tag == "Player") {
			Player.GetComponent<BallP> ().enabled = false;
			// The collider stays off until the destination portal has finished opening and closing
			// again.
			Player.collider.enabled = false;
			yield return new WaitForSeconds(0.5f);

			Player.transform.position = Destination;
			// After the move the difference is exactly (0, 4.5, 0), so the push is always straight
			// up with strength 4.5 × Force.
			Player.rigidbody.AddForce ((DestinationTeleport.transform.position - Player.transform.position) * Force);

			DestinationTeleport.transform.parent.animation.Play ("Teleport");
			Player.GetComponent<BallP> ().enabled = true;

			OUT_P.Play ();

			DestinationTeleport.audio.clip = Sound;
			DestinationTeleport.audio.Play ();
			
			yield return new WaitForSeconds (DestinationTeleport.transform.parent.animation.clip.length);
			yield return new WaitForSeconds (0.25f);

			DestinationTeleport.transform.parent.animation.Play ("TeleportClose");
			
			yield return new WaitForSeconds (0.25f);	
			Player.collider.enabled = true;
			OUT_P.Stop ();
		}
	}

	void Update ()
	{
		if (Vector3.Distance (Player.transform.position, gameObject.transform.position) <= MinDistanse) {
			Near = true;
			// The inAction guard lets a new open or close start only after the previous clip has
			// finished.
			if (!Open && !inAction)
				StartCoroutine (OpenTeleport ());
		} else {
			Near = false;
			if (Open && !inAction)
				StartCoroutine (CloseTeleport ());
		}
	}

	IEnumerator OpenTeleport ()
	{
		transform.parent.audio.Play ();
		IN_P.Play ();
		// Open turns true at the start of opening but false only at the end of closing, so the
		// portal counts as open for the whole close animation.
		Open = true;
		gameObject.transform.parent.animation.Play ("Teleport");
		inAction = true;
		yield return new WaitForSeconds (gameObject.transform.parent.animation.clip.length);
		inAction = false;
	}

	IEnumerator CloseTeleport ()
	{
		transform.parent.audio.Play ();
		IN_P.Stop ();
		gameObject.transform.parent.animation.Play ("TeleportClose");
		inAction = true;
		yield return new WaitForSeconds (gameObject.transform.parent.animation.clip.length);
		inAction = false;
		Open = false;
	}

}
