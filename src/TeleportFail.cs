/*
 * When the player enters while on is true, freezes its control and physics, plays the teleport
 * sound, slides it to this object's center over 0.3 seconds, waits 0.6 seconds and then drops it
 * at exit with physics and control restored.
 */
using UnityEngine;
using System.Collections;

public class TeleportFail : MonoBehaviour {

	public Transform exit;
	public AudioClip sound;
	public bool on = true;

	IEnumerator OnTriggerEnter (Collider other) {

		if (on && other.tag == "Player") {

			//Блокируем управление
			other.gameObject.GetComponent<BallP>().enabled = false;
			other.gameObject.rigidbody.velocity = Vector3.zero;
			// Kinematic mode keeps physics from fighting the position writes made by MoveTo.
			other.gameObject.rigidbody.isKinematic = true;

			//Звук телепорта
			audio.clip = sound;
			audio.Play ();

			//Вызываем коорутину движения к центру
			yield return StartCoroutine (MoveTo (other.transform, other.transform.position, transform.position, 0.3f));
			//Ждём проигрывания звука
			yield return new WaitForSeconds (0.6f);
			//Телепортируем объект
			TeleportToExit(other);
		}

	}

	void TeleportToExit (Collider other) {
		other.transform.position = exit.transform.position;
		other.gameObject.rigidbody.isKinematic = false;
		other.gameObject.GetComponent<BallP>().enabled = true;
	}

	IEnumerator MoveTo (Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) {
		var i = 0.0f;
		// With time 0.3, rate is about 3.33; at 60 frames per second i grows about 0.056 per
		// frame, so the slide takes about 18 frames.
		var rate = 1.0f/time;
		while (i < 1.0f) {
			i += Time.deltaTime * rate;
			// i can pass 1 on the last step, but Vector3.Lerp clamps it, so the object ends
			// exactly at endPos.
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}
}
