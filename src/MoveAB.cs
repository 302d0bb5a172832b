/*
 * Moves this object between its starting position, pointA, and pointB using coroutines. By default
 * it loops back and forth forever, pausing delay seconds at each end. With OnceOnce set, it makes
 * a single out-and-back trip after StartDelay. With Once set, it waits for outside calls: OnceP
 * moves it to pointB and ReverseP returns it to pointA. Each of those runs only if inMovingOnce or
 * inReverseOnce was set before the call. ismove is true while moving, and isDone is true while it
 * rests at pointB.
 */
using UnityEngine;
using System.Collections;

public class MoveAB : MonoBehaviour {

	public GameObject pointB;
	public float speed;
	public float StartDelay;
	public float delay;
	public bool ismove;
	public bool Once;
	public bool OnceOnce;
	public bool inMovingOnce;
	public bool inReverseOnce;
	public bool isDone;
	public Vector3 pointA;

	IEnumerator Start () {
		pointA = transform.position;
		if(!Once && !OnceOnce){
			while (true) {
				yield return new WaitForSeconds (delay);
				ismove =  true;
				// pointB's position is read again on every trip, so a moving pointB is followed.
				yield return StartCoroutine(MoveObject(transform, pointA, pointB.transform.position, speed));
				ismove =  false;
				yield return new WaitForSeconds (delay);
				ismove =  true;
				yield return StartCoroutine(MoveObject(transform, pointB.transform.position , pointA, speed));
				ismove =  false;
			}
		}
		// This is reached only when the endless loop was skipped.
		if(OnceOnce){
			OnceOnceP();
		}
	}
	
	IEnumerator OnceOnceStart(){
		yield return new WaitForSeconds (StartDelay);
			ismove =  true;
			yield return StartCoroutine(MoveObject(transform, gameObject.transform.position, pointB.transform.position, speed));
			ismove =  false;
			yield return new WaitForSeconds (delay);
			ismove =  true;
			yield return StartCoroutine(MoveObject(transform, pointB.transform.position , pointA, speed));
			ismove =  false;
		isDone = true;
	}

	IEnumerator OnceStart(){
		if(inMovingOnce){
			yield return new WaitForSeconds (delay);
			ismove =  true;
			// Starts from the current position, so a reversal can pick up mid-trip.
			yield return StartCoroutine(MoveObject(transform, gameObject.transform.position, pointB.transform.position, speed));
			ismove =  false;
			isDone = true;
			inMovingOnce = false;
		}
	}
	IEnumerator ReverseStart(){
		if(inReverseOnce){
			yield return new WaitForSeconds (delay);
			ismove =  true;
			yield return StartCoroutine(MoveObject(transform, gameObject.transform.position, pointA, speed));
			ismove =  false;
			isDone = false;
			inReverseOnce = false;
		}
	}

	public void OnceP(){
		StartCoroutine (OnceStart ());
	}
	public void OnceOnceP(){
		StartCoroutine (OnceOnceStart ());
	}
	public void ReverseP(){
		StartCoroutine (ReverseStart ());
	}
	/// <summary>
	/// time is the trip length in seconds; rate = 1/time, so time 2 advances i by 0.5 per second.
	/// Lerp clamps i, so overshooting 1 ends exactly at endPos.
	/// </summary>
	IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) {
		float i = 0.0f;
		float rate = 1.0f / time;
		while (i < 1.0f){
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}
}
