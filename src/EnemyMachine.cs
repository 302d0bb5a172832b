/*
 * Spawns the prefab just below this object one at a time, each after Delay and the object's
 * animation, until CurrentAI holds MaxEnemys bodies. Each finished spawn starts the next through
 * Repeat. Update restarts spawning when Done is set but the count no longer equals MaxEnemys.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EnemyMachine : MonoBehaviour {
	
	public Object		Enemy_or_Support;
	public GameObject	Player;
	public	int	MaxEnemys;
	public	int	EnemysCount;
	public	float	Delay;
	public float force;
	public bool Done;
	
	
	public	List<Rigidbody>		CurrentAI = new List<Rigidbody>();
	void Start () {
	StartCoroutine(Spawn());
	}
	
	void Repeat(){
	 StartCoroutine(Spawn());
	}
	
	IEnumerator Spawn(){
		
		//Если текущие враги меньше максимальных, то спавн
		if(CurrentAI.Count < MaxEnemys){
			Done = false;
			yield return new WaitForSeconds(Delay);
			gameObject.animation.Play();
			// Half the clip plays before the instance appears and the other half before its
			// collider is enabled, so it cannot collide while being launched mostly upward.
			yield return new WaitForSeconds(gameObject.animation.clip.length/2);	
				GameObject AI = Instantiate(Enemy_or_Support, new Vector3(transform.position.x, transform.position.y-5, transform.position.z), transform.rotation) as GameObject;
				AI.GetComponent<Bomb>().Player = Player.transform;
				AI.GetComponent<Bomb>().Machine = gameObject;
				AI.collider.enabled = false;
				
				audio.Play();
				
				AI.rigidbody.AddForce(new Vector3(Random.Range(-0.1f, 0.1f), 1 ,Random.Range(-0.1f, 0.1f))*force);
				CurrentAI.Add(AI.rigidbody); // Конкретный враг
				yield return new WaitForSeconds(gameObject.animation.clip.length/2);
				AI.collider.enabled = true;
				EnemysCount++;
				Repeat();
		}
		// Когда все враги заспавнены, то флаг
		if(CurrentAI.Count == MaxEnemys){
			Done = true;
		}
	}
	void Update () {
		// Если цикл кончился, нужно ли запускать корутину?
		if(CurrentAI.Count != MaxEnemys && Done == true){
			StartCoroutine(Spawn());
		}
	}
}
