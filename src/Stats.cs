using UnityEngine;
using System.Collections;

public class Stats : MonoBehaviour {
	
	//////////////////////
	public float Score = 1000; 		// Очки для теста
	private bool AddingIsOver = true;
	
	//////////////////////
	
	public	string 			ColorString;		// Цвет
	
	public	float 			HP; 				// Хп
	public	int 			Energy; 			// Энергия
	public	GameObject		EnergyBall; 		// Объект игрока
	public	int				EnergyMax;
	
	public	Color[]			LifeColor;			// цвета здоровья
	public	Color[]			DeadColor; 			// цвет мертвеца
	private	int				DeltaScore; 		// сколько очков вырастет за 1 монетку
	
	public	UILabel 		ScoreLabel; 			// Указатель на надпись очков
	public	UILabel 		PointsLabel; 			// Указатель на надпись всех собранных монет
	
	public	float 			points; 			// Сколько сейчас очков
	private	int 			DeltaPoints; 		// Сколько очков вырастет за 1 монетку
	private	int 			NeedToBePoints; 	// Необходимое собратнное колличество
	private	int 			TotalPoints; 		// Сколько нужно монет для окончательного счета
	
	public	ParticleSystem	deadEffect; 		// Ссылка на партиклы смерти
	
	public float 		totalEnergy;
	public GameObject 	AnimationCoin; 			// Ссылка на анимацию
	
	// Проигрыш или нет?
	public 	bool 		lose;
	public	bool		Arcade;
	public	int			EnergyByCount;
	public	int			mat_id_hp;
	void 	Start () {
		// Health material slot for the current mesh; SetMeshPlayer must be on this object.
		mat_id_hp = gameObject.GetComponent<SetMeshPlayer>().mat[gameObject.GetComponent<SetMeshPlayer>().ID].id_hp;

	}
	
	/// <summary>
	/// Add and take max score.
	/// </summary>
	/// <param name="AddCount">Need to be score.</param>
	public void AddCoins(int AddCount){
		NeedToBePoints += AddCount; 
		// NeedToBePoints is the target; while a PointsAdd chain runs, new coins only raise the
		// target.
		if(AddingIsOver){
		StartCoroutine(PointsAdd());}
	}
	
	void HPAdd(int Count){
		if(HP < 100){
		HP = Mathf.Min(HP + Count, 100);
		} else { 
		HP = 100; 
		}
	}
	
	/// <summary>
	/// Add Energy.
	/// </summary>
	/// <param name="Count">How many to add Energy...</param>
	IEnumerator EnergyAdd(int Count){
		Energy += Count;
		totalEnergy += Count;
		EnergyByCount++;
		// The energy ball grows 1% per unit, e.g. Energy 50 gives scale 1.5.
		yield return StartCoroutine( ScaleTo(EnergyBall.transform, EnergyBall.transform.localScale, new Vector3(1+0.01f * Energy, 1+0.01f * Energy, 1+0.01f * Energy), 0.4f));
	}
	/// <summary>
	/// Repeat corooutines...
	/// </summary>
	void repeat(){
		
		StartCoroutine(PointsAdd());
		AnimationCoin.animation.Play();
	}
	/// <summary>
	/// Points add.
	/// </summary>
	/// <returns>yield</returns>
	IEnumerator PointsAdd(){
		// One point every 0.1 s until the label matches the target, e.g. 5 coins take about 0.5 s.
		if("" + TotalPoints + "/" + NeedToBePoints != PointsLabel.text){
				
			AddingIsOver = false;
			points ++;
			yield return new WaitForSeconds(0.1f);
			DeltaPoints = (int)points;
			PointsLabel.text= "" + TotalPoints + "/" + DeltaPoints;
			repeat();
		}
		if("" + TotalPoints + "/" + NeedToBePoints == PointsLabel.text){
		AddingIsOver = true;	
		}
	}
	
	
	
	void Update () {
		
		if(HP <= 0) {HP = 0;}	
		///////////   Health Bar   /////////////////
		

		if(HP <= 100 && HP > 80){
			// Bands of 20 HP map to LifeColor[0] to [4], and [5] is used on death, so LifeColor
			// needs six entries; sharedMaterials recolours every renderer sharing this material.
			renderer.sharedMaterials[mat_id_hp].color = LifeColor[0];
		}
		if(HP <= 80 && HP > 60){
			renderer.sharedMaterials[mat_id_hp].color = LifeColor[1];
		}
		if(HP <= 60 && HP > 40){
			renderer.sharedMaterials[mat_id_hp].color = LifeColor[2];
		}
		if(HP <= 40 && HP > 20){
			renderer.sharedMaterials[mat_id_hp].color = LifeColor[3];
		}
		if(HP <= 20 && HP > 1){
			renderer.sharedMaterials[mat_id_hp].color = LifeColor[4];
		}
		//Если хп меньше 1, то
		if(!lose && HP <= 1){
			
			if(Arcade){
				gameObject.GetComponent<Fail_Lose>().Fail_Start();
				lose = true;
				
			}else{
			renderer.sharedMaterials[mat_id_hp].color = LifeColor[5];
			deadEffect.Play();
			deadEffect.GetComponent<Destroy>().enabled = true;
			gameObject.GetComponent<Fail_Lose>().Fail_Start();
			// Slots 1 and 2 are fixed here; materials gives this renderer its own copies.
			renderer.materials[1].color = DeadColor[0];
			renderer.materials[2].color = DeadColor[1];
			EnergyBall.SetActive(false);
			lose = true;
			}
		}
		
		
	}
	
	/// <summary>
	/// Make energy charge.
	/// </summary>
	/// <param name="thisTransform">This charge.</param>
	/// <param name="startScale">Start scale pos.</param>
	/// <param name="endScale">End scale pos.</param>
	/// <param name="time">Time.</param>
	IEnumerator ScaleTo(Transform thisTransform, Vector3 startScale, Vector3 endScale, float time){
		float i = 0.0f;
		float rate = 1.0f/time;
		while (i < 1.0f) {
			i += Time.deltaTime * rate;
			thisTransform.localScale = Vector3.Lerp(startScale, endScale, i);
			yield return null;
		}
	}
}
