using UnityEngine;
using System.Collections.Generic;									// Для работы со списком

public class Air : MonoBehaviour {
	
	
	
	public float		AddForceMax;										// Максимальная сила выброса
	public float		AddForceMin;										// Минимальная сила выброса
	
	public Vector3		dir;											// Направление выброса	
	public float		force;											// Сила выброса																
	public float		speedFall;										// Скорость падения игрока до триггера сбоку
	public bool			exit;											// Отследить игрока, когда вышел за пределы триггера сбоку
	

	public EnergyMachine em;											// Чтобы знать - заполнился ли EnergyMachine для запуска триггера
	public bool on;														// Включен ли ветер?
	public Turns 		turn;
	public ParticleSystem particles;
	public List<Rigidbody> forceGM = new List<Rigidbody>();				// Засовываем Игрока, будет оттолкуть <Выброс>		
	
	
	void Update () {
	
		if(em != null){
			// With em assigned, on follows it every frame; without one, on keeps its set value.
			on = em.isFull;	// Если формируется полная машина то начинается работа ветра
		} 
		
		// turn.enabled marks the wind as started, so the sound and particles start once.
		if(on && turn != null && !turn.enabled){
			audio.Play();	// Звук воиспроизведения
			turn.enabled = true;
			particles.Play();
		}
		
	}
	
	/// <summary>
	/// При входе в обьект
	/// </summary>
	/// <param name="col">"Засовывает Игрока в список"</param>
	void OnTriggerEnter(Collider col){
		// Bodies that enter while the wind is off are not added.
		if(col.rigidbody != null && on == true){
			forceGM.Add(col.rigidbody);
		}
	}
	
	/// <summary>
	/// При выходе из обьекта
	/// </summary>
	/// <param name="col">"Удаляет Игрока из списка и Устанавлиает скорость "Speed" = 216"</param>
	void OnTriggerExit(Collider col){
		if(col.rigidbody != null && on == true){
			foreach(Rigidbody body in forceGM){
				if(body != null && body.GetComponent<BallP>() != null){
					// Every listed ball is set back to speed 216, not only the one leaving.
					body.GetComponent<BallP>().speed = 216; // Возврат скорости
				}
			}
			forceGM.Remove(col.rigidbody);	 // Удаление
		}
	}
	
	/// <summary>
	/// Логика ветра
	/// </summary>
	void FixedUpdate () {
		
		// Логика работы обьекта на враге если включен ветер
		// Если в списке появится ктото еще, то перемножится цикл на неопределенное количество подходящих к обьекту	
		foreach(Rigidbody body in forceGM){
			if(body != null && on == true){
					
				// Новое значение для выброса
				float RandForce = Mathf.Lerp(AddForceMin, AddForceMax, Random.Range(0.35f,1));
				body.AddForce(dir*RandForce);
			}
		}
	}
}
