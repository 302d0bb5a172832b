/*
 * Keeps a list of rigidbodies inside its trigger, picks the nearest each frame and, when idle,
 * fires Strike. Strike waits Delay, picks the nearest again, since targets may have left or been
 * destroyed, hurts the player unless it has lost, aims and spawns the bolt, attaches damage sparks
 * to the target, and sets off bombs or pushes back magnets. The shock wave's tint eases toward
 * ColorsWave[1] while anything is in range and toward ColorsWave[0] otherwise.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class Tesla : MonoBehaviour {

	public float Delay;
	public ParticleSystem Bold, DmgElectro;
	public float MinDist; 
	public GameObject LookAtPivot;
	public bool Active = false;
	public List<Transform> Targets = new List<Transform>();
	public Transform NearestTarget = null;
	public int dmg;
	public Renderer ShockWave;
	public Color[] ColorsWave;
	public float Color_speed;
	

	void Update () {
	
		Nearest ();

		// Active stays true for the whole of Strike, so only one strike runs at a time.
		if (!Active)
			if (NearestTarget != null)
				if (Targets.Count > 0)
					StartCoroutine (Strike ());

		// Each frame moves the tint a fraction Time.deltaTime × Color_speed of the way to the
		// target colour, so it fades in smoothly instead of switching.
		if (Targets.Count != 0)
			ShockWave.material.SetColor("_TintColor", Color.Lerp(ShockWave.material.GetColor("_TintColor"), ColorsWave[1], Time.deltaTime * Color_speed));

		if (Targets.Count == 0)
			ShockWave.material.SetColor("_TintColor", Color.Lerp(ShockWave.material.GetColor("_TintColor"), ColorsWave[0], Time.deltaTime * Color_speed));
	}

	void OnTriggerEnter (Collider col) {
		if (col.rigidbody != null)
			Targets.Add(col.transform);
	}
	
	void OnTriggerExit (Collider col) {
		// Only bodies with a rigidbody are added on enter, so only those are removed on exit.
		if (col.rigidbody != null)
			Targets.Remove(col.transform);
	}

	IEnumerator Strike () {
		
		Active = true;
		yield return new WaitForSeconds (Delay);
		Nearest ();

		if (NearestTarget) {
			
			if (NearestTarget.tag == "Player" && !NearestTarget.GetComponent <Stats>().lose) {
				GameObject.FindGameObjectWithTag("Hit").GetComponent<HitDark>().Hit_Overlay("tesla", 0.4f, Color.blue, 0.3f, 0.4f);
				NearestTarget.GetComponent<BallP>().Eletricity(dmg);
			}
			
			LookAtPivot.transform.LookAt(NearestTarget.transform.position);
			// LookAt points the pivot's forward axis at the target; the half turn flips it to face
			// the other way.
			LookAtPivot.transform.Rotate (0, 180, 0, Space.Self);

			Instantiate (Bold, LookAtPivot.transform.position, LookAtPivot.transform.localRotation);
			ParticleSystem Dmg = Instantiate (DmgElectro, NearestTarget.transform.position, Quaternion.identity) as ParticleSystem;
			Dmg.transform.parent = NearestTarget;

			if (NearestTarget.tag == "Bomb") {
				NearestTarget.GetComponent<Bomb>().Activation();
				NearestTarget.GetComponent<Bomb>().Explode();
			}

			if (NearestTarget.tag == "Magnetto"){
				NearestTarget.GetComponent<Bomb>().MagnBack();
			}


			
		}

		Active = false;
	}

	void Nearest () {
		// Starting at 1000 means a target 1000 or more units away is never chosen.
		float dist = 1000;
		Transform nearest = null;

		for (int i = 0; i < Targets.Count; i++) {
			// Destroyed objects stay in the list as null entries and are skipped here.
			if (Targets[i])
				if (Vector3.Distance(Targets[i].position ,transform.position) < dist) {
					dist = Vector3.Distance(Targets[i].position ,transform.position);
					nearest = Targets[i];
				}
		}

		NearestTarget = nearest;
	}


}
