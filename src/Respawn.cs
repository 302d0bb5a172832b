using UnityEngine;

using System.Collections;

public class Respawn : MonoBehaviour {
	
	public Vector3 Posit;
	public AudioClip Sound;
	
	/// <summary>
	/// The spawn point is read 3 s after start; a fall before then uses whatever Posit holds.
	/// </summary>
	IEnumerator Start(){
		yield return new WaitForSeconds(3);
		// Нахождение позиции игрока, что бы знать, где его спавнить
		Posit = gameObject.transform.position;
		
	}
	
	void Update () {
		// Если игрок слишком низко, то:
		// 1. Спавн
		// 2. Отнимается Хп
		// 3. Блок от полного скатывания
		if(transform.position.y < -10){
			
			if(gameObject.GetComponent<Stats>().HP > 1){
				GameObject.FindGameObjectWithTag("Hit").GetComponent<HitDark>().Hit_Overlay("fallDown", 1, Color.black,  1,  1);
				
			}
			
			// 1. Спавн
			transform.position = Posit;
			
			// 2. Отнимается Хп
			gameObject.GetComponent<Stats>().HP -= gameObject.GetComponent<Stats>().HP/2;
			
			if(rigidbody){
				
				// 3. Блок от полного скатывания
				audio.clip = Sound;
				audio.Play();
				rigidbody.velocity = Vector3.zero;
				
			}
			
		}
	}
}
