/*
 * Pulls this rigidbody toward objectOfAttraction while it is within 10 units, and beeps faster as
 * it closes in. Farther away, the audio stops and no force is applied.
 */
using UnityEngine;
using System.Collections;
[RequireComponent(typeof(Rigidbody))]
public class EnemyRoll : MonoBehaviour {

	/// <summary>
	/// Constant ignores distance, Decrease divides by it and Increase multiplies by it.
	/// </summary>
	enum AttractionType
	{
		DecreaseWithDistance,
		Constant,
		IncreaseWithDistance
	}
	
	[SerializeField]
	private Transform objectOfAttraction;
	[SerializeField]
	private AttractionType attractionType;
	[SerializeField]
	private float attractionStrength;
	[SerializeField]
	private bool useSqrtOfDistance;
	
	private Transform myTransform;
	private Rigidbody myRigidbody;

	public float AlarmDelay;

	public bool alarm;
	
	void Awake()
	{
		myTransform = transform;
		myRigidbody = rigidbody;
	}
	
	/// <summary>
	/// The alarm flag and the isPlaying check stop the coroutines started every physics step from
	/// overlapping beeps.
	/// </summary>
	IEnumerator PlaySound(){
		if(!audio.isPlaying && !alarm){
			alarm = true;
			audio.Play();
			yield return new WaitForSeconds(AlarmDelay);
			 alarm = false;}
	}

	void FixedUpdate()
	{
		Vector3 attractionPoint = objectOfAttraction.position;
		Vector3 myPosition = myTransform.position;
		
		Vector3 attractionVector = (attractionPoint - myPosition).normalized;
		float distance = Vector3.Magnitude(attractionPoint - myPosition);
		if(distance <=10 || distance<=0.5f){
			if(distance <=4 || distance<=0.5f){
				// The beep gap is 0.1 s within 4 units and 0.2 s up to 10 units.
				AlarmDelay = 0.1f;
			} else{AlarmDelay = 0.2f;}
			
			StartCoroutine(PlaySound());
		if(useSqrtOfDistance)
			distance = Mathf.Sqrt(distance);
		
		Vector3 force = Vector3.zero;
		switch (attractionType)
		{
		case AttractionType.Constant:
			force = attractionStrength * attractionVector;
			break;
		case AttractionType.DecreaseWithDistance:
			// Example: strength 10 at distance 4 with useSqrtOfDistance gives distance 2, so
			// Decrease applies 5 and Increase applies 20.
			force = attractionStrength * attractionVector / distance;
			break;
		case AttractionType.IncreaseWithDistance:
			force = attractionStrength * attractionVector * distance;
			break;
		}
		
		myRigidbody.AddForce(force);} else{
		audio.Stop();}
	}
}
