using UnityEngine;
using System.Collections;

public class PaintColor : MonoBehaviour
{
	
	public GameObject	Player;					// Ссылка на игрока
	public bool			inTrigger;				// Находется ли игрок в триггере
	public bool			Painted;				// Побывал ли игрок в триггере и закрасился ли шар
	public string		StringColor;		//  Цвет покраски
	public Color		PColor;				// Цвет покраски в Цветах
	public GameObject	Pivot;					// Позиция шара для покраски в скене
	public GameObject	AnimationPart;			// Обьект частиц в сцене
	
	public Vector3		PointA;					// Позиция шара сейчас
	public float		speedPlayer;			//	Скорость перемещения Шара в зону
	
	public Color		delCol;				// Начальный цвет Шара
	public float		t;					// Скорость переливания в Цвет покраски
	
	public AudioClip	sound;					// Звук покраски шара
	
	public bool 		isEnergySphere;	// Игрок ли энергетическая сфера
	public Renderer 	EnergySphere;			// Объект шара энерги в игроке
	public int 			color_id;
	
	void Start () {
		// Picks the paint material slot for the current mesh, read once at start; SetMeshPlayer
		// must be on Player.
		color_id = Player.GetComponent<SetMeshPlayer>().mat[Player.GetComponent<SetMeshPlayer>().ID].id_paint;	
	}
	void Update(){
		if(inTrigger){
		//	Increment t
			t += Time.deltaTime;
		}
		// Если цвет покраски совпадает с текущим цветом игрока, то более не красить
		if(StringColor == Player.GetComponent<Stats>().ColorString){
			// Painted mirrors whether the player already has this colour, so a second entry with
			// the same colour does nothing.
			Painted = true;
		}
		// Если цвет покраски меняется, то можно красить дальше
		if(StringColor != Player.GetComponent<Stats>().ColorString){
			Painted = false;
		}
		if(Painted && t <= 1 && inTrigger){
			// t*2 reaches full colour at t = 0.5, e.g. t = 0.25 gives a half blend; past t = 1 the
			// colour is no longer touched.
			Player.renderer.materials[color_id].color = Color.Lerp(delCol,PColor,t*2);
			if(EnergySphere)EnergySphere.renderer.material.SetColor("_TintColor",Color.Lerp(delCol,PColor,t*2));
		}
		
	}
	
	IEnumerator OnTriggerEnter(Collider col){
		// PointA is taken for any collider that enters, but only the player is moved from it.
		PointA = Player.transform.position;
		/// Если персонаж прошел в триггер и персонаж не обозначен как "покрашенный"
		if(col.tag == "Player" && !Painted){
		// Kinematic during the scripted move and the paint, so physics does not push the ball off
		// the pivot; Paint clears it.
		Player.rigidbody.isKinematic = true;
		/// Запоминание начального цвета шара
		delCol = Player.renderer.materials[color_id].color;
		inTrigger = true;
		/// Отключаение скрипта передвижения у персонажа
		Player.GetComponent<BallP>().enabled = false;
		/// Корутина плавного перемещения персонажа в позицию покраски
		yield return StartCoroutine( MoveTo(Player.transform, PointA, Pivot.transform.position, 0.2f));
	    /// Корутина покраски
		yield return StartCoroutine( Paint() );
		// Reached only after the move and the whole Paint coroutine end, about 0.2 s plus the full
		// animation length.
		Player.GetComponent<Stats>().ColorString = StringColor;
		Player.GetComponent<BallP>().enabled = true;
		}
	}
	
	/// <summary>
	/// Когда персонаж покинет триггер
	/// </summary>
	/// <param name="col">Столкнулся ли игрок с триггером?</param>
	void OnTriggerExit(Collider col){
		if(col.tag == "Player"){
		inTrigger = false;	
		}
	}
	
		
	/// <summary>
	/// Функция плавного перемещения персонажа в позицию покраски
	/// </summary>
	/// <param name="thisTransform">Позиция игрока</param>
	/// <param name="startPos">Начальная позиция перемещения</param>
	/// <param name="endPos">Конечная позиция перемещения</param>
	/// <param name="time">Время перемещения</param>
	/// <returns></returns>
	IEnumerator MoveTo(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
	{
		float i = 0.0f;
		// For example, time 0.2 gives rate 5, so i goes from 0 to 1 in about 0.2 s; the last step
		// may pass 1, and Lerp clamps it.
		float rate = 1.0f/time;
		while (i < 1.0f) {
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}
	
	/// <summary>
	/// Корутина покраски
	/// </summary>
	IEnumerator Paint(){
		/// Шара обозначен как покрашенный (чтобы нельзя было покрасить в тот же цвет)
		Painted = true;
		/// Переливание в цвет покраски начинается сначала
		t = 0;
		/// Включение анимации разбрызгивателя
		AnimationPart.animation.Play();
		/// Запускает звук покраски
		audio.clip = sound;
		audio.Play();
		/// Время ожидания, чтобы прошла половина анимации
		yield return new WaitForSeconds(AnimationPart.animation.clip.length/2);
		/// Отправка цвета покраски в игрока
		Player.GetComponent<Stats>().ColorString = StringColor;
		/// Время ожидания, чтобы игрок спокойно ушел из триггера
		yield return new WaitForSeconds(AnimationPart.animation.clip.length/2);
		/// Включить скрипт передвижения игрока
		Player.GetComponent<BallP>().enabled = true;	
		Player.rigidbody.isKinematic = false;

		// WakeUp runs one frame after the rigidbody stops being kinematic.
		yield return null;		
		/// Разбудить игрока (если он спит)
		Player.rigidbody.WakeUp();
	}
}
