using UnityEngine;
using System.Collections;

public class PlatformTrigger : MonoBehaviour {
	
	
	public GameObject[] Doors; // Массив дверей
	public GameObject wire;
	public Color WireOn;
	public Color WireOff;
	
	private bool on; // Обьект окрыл двери или нет?
	public GameObject ButtonTake;
		
	void Start(){
		// Трубка до емкости не светится
		wire.renderer.sharedMaterials[1].color = WireOff;
	}
	
	
	/// <summary>
	/// Enter and Stay run the same sequence: Stay catches a box released while already inside, and
	/// the on flag lets only one of them act.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider other){
		
		// Если в триггере ящик энергии и его не несут
		if(other.tag == "BoxEnergy" && !on && !other.GetComponent<GrabObject>().enabled){
			on = true; // Что бы он сработал 1 раз
			// Сброс поворота куба
			other.transform.eulerAngles = Vector3.zero;
			// Перемещение куба
			yield return StartCoroutine(MoveTo(other.transform, other.transform.position, transform.position, 0.5f));
			
			// Что бы он не "отскакивал" - это из-за физического движка....
			other.transform.eulerAngles = Vector3.zero;
			foreach(GameObject door in Doors){
				
				door.SendMessage("Open");
				// Set inside the loop, so with an empty Doors array the wire stays unlit.
				wire.renderer.sharedMaterials[1].color = WireOn;	
			}
			ButtonTake.SetActive(false);
			// The box must have a child named Trigger.
			Destroy(other.transform.FindChild("Trigger").gameObject);
			
			other.rigidbody.isKinematic = true;
			
		}	
	}
	
	IEnumerator OnTriggerStay(Collider other){
		// Если в триггере ящик энергии и его не несут
		if(other.tag == "BoxEnergy" && !on && !other.GetComponent<GrabObject>().enabled){
			on = true; // Что бы он сработал 1 раз
			// Сброс поворота куба
			other.transform.eulerAngles = Vector3.zero;
			// Перемещение куба
			yield return StartCoroutine(MoveTo(other.transform, other.transform.position, transform.position, 0.5f));
			
			// Что бы он не "отскакивал" - это из-за физического движка....
			other.transform.eulerAngles = Vector3.zero;
			foreach(GameObject door in Doors){
				
				door.SendMessage("Open");
				wire.renderer.sharedMaterials[1].color = WireOn;
			}
			ButtonTake.SetActive(false);
			Destroy(other.transform.FindChild("Trigger").gameObject);
			
			other.rigidbody.isKinematic = true;
		}	
	}
	
	IEnumerator MoveTo(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time){
		// Плавное перемещение куба
		
		float i = 0.0f;
		// For example, time 0.5 gives rate 2, so the box reaches the centre in about half a
		// second.
		float rate = 1.0f/time;
		while (i < 1.0f) {
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}

}
