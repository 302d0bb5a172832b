/*
 * A rolling bomb that chases Player and explodes on contact or after a timed trigger. It chases
 * while it is grounded and Player is within MinDist. OnCollisionEnter pushes nearby rigidbodies
 * and sets Touched when the hit object's tag is listed in Collisions. While Active, FixedUpdate
 * then damages the player if the hit tag was "Player", spawns the explosion effect, removes the
 * bomb from Machine's CurrentAI list and destroys it. Explode and Activation set AutoExp and
 * Active after one second, which detonates the bomb without damage.
 */
using UnityEngine;
using System.Collections;

public class Bomb : MonoBehaviour {

	public Transform Player;

	public float MinDist;

	public float speed;

	public float Damage;

	public bool Active;

	public string[] Collisions;

	public bool Touched;

	public ParticleSystem explo;

	public Quaternion exprot;

	public float radius,power;

	public Color[] Status;

	public  LayerMask mask;

	public float GroundDistance;

	bool IsGrounded (){
	// Counts as grounded when a downward ray of GroundDistance plus 10 units hits a collider on
	// mask.
	return Physics.Raycast(transform.position, -Vector3.up,  GroundDistance+10,mask);
	}
	
	float tempSpeed;

	public float speedOnGround = 10f;

	public GameObject Machine;

	public string Type;

	public bool AutoExp, PreActivation;

	bool soundPlay;

	public bool sound_on;
	
	void Start(){
		// Keeps the inspector speed so grounded steps can restore it and MagnBack can flip it.
		tempSpeed = speed;
	}
	
	public string temp_col;
	void OnCollisionEnter(Collision col){
			// With AutoExp set, every entry matches, so the blast is applied once per entry and
			// temp_col ends as the last entry.
			foreach (string str in Collisions) {
						if (col.gameObject.tag == str || AutoExp) {
							temp_col = str;
								Vector3 explosionPos = transform.position;
								Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);
								foreach (Collider hit in colliders) {

										
										if (hit && hit.rigidbody) {

												hit.rigidbody.AddExplosionForce (power, explosionPos, radius, 3.0f, ForceMode.Acceleration);
												if (!hit.rigidbody.isKinematic) {
														hit.rigidbody.velocity = new Vector3 (hit.rigidbody.velocity.x, 0, hit.rigidbody.velocity.z);
												}
										}
								}
								// This only marks the hit; damage and destruction wait for an
								// Active FixedUpdate step.
								Touched = true;
						}
				}

		
				
			}
	
	void FixedUpdate(){

		if(!soundPlay && sound_on){
			audio.Stop();}

		// Airborne steps use speedOnGround, grounded steps the saved tempSpeed.
		if (!IsGrounded()){
			speed = speedOnGround;
		}
		if (IsGrounded()){
			speed = tempSpeed;
		}
			// Arming needs the player strictly closer than MinDist; at exactly MinDist neither
			// this nor the distance disarm below fires.
			if(Vector3.Distance(Player.position, transform.position) < MinDist 
			   && !AutoExp && IsGrounded()){
				Active = true;
					renderer.materials[1].color = Status[1];}

		// Leaving the ground disarms in every mode, including AutoExp and PreActivation.
		if(!IsGrounded())
		{

			Active = false;
			
			if(sound_on){
				soundPlay = false;
			}

				renderer.materials[1].color = Status[0];}

		if(Vector3.Distance(Player.position, transform.position) > MinDist 
		   && !AutoExp && !PreActivation){
			Active = false;
			if(sound_on){
				soundPlay = false;
			}
			renderer.materials[1].color = Status[0];}

		if(Active){
			if(!soundPlay && sound_on){
				audio.Play ();
				soundPlay = true;}
			
			// The chase force is added only when the bomb is not timed and the player has not
			// lost.
			if(AutoExp || PreActivation || Player.GetComponent<Stats>().lose){
				}else{
					rigidbody.AddForce((Player.transform.position -  transform.position).normalized*speed);
			}
			if(Touched || AutoExp){

					if(!AutoExp){
						// Example: HP 30 with Damage 10 leaves 20 and shows the red overlay; HP 10
						// or less becomes 0.
						if(Player.GetComponent<Stats>().HP > Damage && temp_col == "Player"){
							GameObject.FindGameObjectWithTag("Hit").GetComponent<HitDark>().Hit_Overlay("Bomb", 0.5f, Color.red, 0.5f, 0.5f);
							Player.GetComponent<Stats>().HP -= Damage;}
						else if(Player.GetComponent<Stats>().HP <= Damage && temp_col == "Player"){
							Player.GetComponent<Stats>().HP = 0;}}

				// The effect is unparented so it outlives the destroyed bomb.
				ParticleSystem effect = Instantiate(explo, new Vector3(transform.position.x, transform.position.y -1.1f, transform.position.z), exprot) as ParticleSystem;

				if(!IsGrounded()){
						effect.transform.GetChild(0).gameObject.SetActive(false);}
				effect.Play();
				effect.audio.Play();
				effect.transform.parent = null;

				if(Machine){
					Machine.GetComponent<EnemyMachine>().CurrentAI.Remove(gameObject.rigidbody);}
				Destroy(gameObject);
			}
			
		}

		// Falling below y -30 removes the bomb without an explosion.
		if(transform.position.y < -30){
			if(Machine){
				Machine.GetComponent<EnemyMachine>().CurrentAI.Remove(gameObject.rigidbody);}
			Destroy(gameObject);}
	}

	public void Explode(){
		StartCoroutine(ExplodeIE());
	}

	IEnumerator ExplodeIE(){
		yield return new WaitForSeconds(1);
		AutoExp = true;
		if(!Active){
			Active = true;}
	}


    public void Activation()
    {
        // Stops the chase at once and shows the armed colour; detonation follows one second later.
        speed = 0;
        PreActivation = true;
        renderer.materials[1].color = Status[1];
        StartCoroutine(ActivationIE());
    }

    IEnumerator ActivationIE()
    {

        yield return new WaitForSeconds(1);
        AutoExp = true;
        Active = true;
    }

	public void MagnBack(){
		// Negating all three speeds reverses the chase force; a second call restores them.
		speed = -speed;
		tempSpeed = -tempSpeed;
		speedOnGround = -speedOnGround;
	}
}
