using System.Collections; 
using UnityEngine;




/// <summary>
/// Drives the sliding menu panels with five independent Lerp slots (TempMove..TempMove5), so up to
/// five transforms can glide at once; CurrentMenu records which screen is open ("Play", "Options",
/// "About", "Stuff", "MainMenu" or null).
/// </summary>
public class MainMenu: MonoBehaviour
{
	public float TimeToMove; //сколько длится параллакс меню
	public float Speed; //скорость параллакса
	public Color ClickColor;
	public Color DefaultColor;
	public LevelBtn[] LevelsBtns;
	public AudioClip[] sounds;


	public GameObject PlayBtn;//для анимации нажатия
	public GameObject OptionsBtn;
	public GameObject OptionsPanel;
	public GameObject OptionsPanelA;
	public GameObject OptionsPanelB;
	public GameObject AboutPanel;
	public GameObject AboutPanelA;
	public GameObject AboutPanelB;
	public GameObject StuffBtn;
	public GameObject StuffBtnA;
	public GameObject StuffBtnB;
	public GameObject StuffBtnLabel;
	public GameObject BackBtn;
	public GameObject BackBtnB;
	public GameObject BackBtnA;
	public GameObject BackBtnLabel;
	public GameObject AboutBtn;
	public GameObject ButtonsPanel;
	public GameObject ButtonsPanelB;
	public GameObject ButtonsPanelA;

	public GameObject PanelLevelMap;
	public GameObject PanelLevelMapB;
	public GameObject PanelLevelMapA;
	public GameObject LevelMapDrag;

	public GameObject PanelStuff;
	public GameObject PanelStuffA;
	public GameObject PanelStuffB;

	public string CurrentMenu; //текущее открытое меню

	public GameObject TempBtn;

	public Transform TempMove;//Временные переменные для параллакса меню.
	public Transform TempMoveTo;
	public bool MoveTemp; //переменная которая отвечает за запуск плавного перемещения меню


	public Transform TempMove2;//Временные переменные для параллакса меню.
	public Transform TempMoveTo2;
	public bool MoveTemp2; //переменная которая отвечает за запуск плавного перемещения меню

	public Transform TempMove3;//Временные переменные для параллакса меню.
	public Transform TempMoveTo3;
	public bool MoveTemp3; //переменная которая отвечает за запуск плавного перемещения меню


	public Transform TempMove4;//Временные переменные для параллакса меню.
	public Transform TempMoveTo4;
	public bool MoveTemp4; //переменная которая отвечает за запуск плавного перемещения меню


	public Transform TempMove5;//Временные переменные для параллакса меню.
	public Transform TempMoveTo5;
	public bool MoveTemp5; //переменная которая отвечает за запуск плавного перемещения меню


	/// <summary>
	/// When ticked in the inspector, Awake wipes every PlayerPrefs key on each scene load,
	/// including control choice and the vibration default.
	/// </summary>
	public bool reset;//перезапуск игры,вместе с очисткой прогресса
	public bool Cheat;//наличие 100000 монет

	
	// Use this for initialization
	void Awake () {
		// Vibration defaults to on only the first time; an existing 0 is never overwritten.
		if (!PlayerPrefs.HasKey("Option_vibration")) {
			PlayerPrefs.SetInt ("Option_vibration", 1);
	}


		Screen.orientation = ScreenOrientation.AutoRotation;
		Screen.autorotateToLandscapeRight = true;               //Enables auto-rotations#
		Screen.autorotateToLandscapeLeft = true;               //Enables auto-rotations
		Screen.autorotateToPortraitUpsideDown = false;
		Screen.autorotateToPortrait = false;




		// DeleteAll runs after the vibration default is written, so with reset on that default is
		// erased again.
		if (reset) {
				PlayerPrefs.DeleteAll();
		}


				// Runs after the reset, so with both flags set the energy count survives the wipe.
				if (Cheat) {
					PlayerPrefs.SetInt ("EnergyCount", 100000);
			}




	}
	
	// Update is called once per frame
	void Update ()
	{
		// While the level map is scrollable, slot 1 is stopped every frame so its Lerp cannot
		// fight the drag on the map panel.
		if (CurrentMenu == "Play" && LevelMapDrag.GetComponent<LevelScroll>().enabled==true) {


				MoveTemp = false;
				
		}



				if (MoveTemp == true) {//если переменная стоит на true,тогда паралакс свитчит плавно

				// Lerp by deltaTime*Speed moves a fraction of the remaining gap each frame, so
				// motion slows near the target; e.g. Speed 5 at 60 fps covers about 8% of the gap
				// per frame.
				TempMove.position = Vector3.Lerp (TempMove.position, TempMoveTo.position, Time.deltaTime * Speed);//перемещение
		
						// The 0.2 threshold ends the slide before exact arrival; the panel stays
						// up to 0.2 units short of its anchor.
						if (Vector3.Distance (TempMove.position, TempMoveTo.position) < 0.2f) {//когда достигнута нужная позиция,переменная стоит на false
								MoveTemp = false;			
						} 
				
				}


				if (MoveTemp2 == true) {//если переменная стоит на true,тогда паралакс свитчит плавно

						TempMove2.position = Vector3.Lerp (TempMove2.position, TempMoveTo2.position, Time.deltaTime * Speed);//перемещение
		
						if (Vector3.Distance (TempMove2.position, TempMoveTo2.position) < 0.2f) {//когда достигнута нужная позиция,переменная стоит на false
								MoveTemp2 = false;			
						} 
				
		


				}

				if (MoveTemp3 == true) {//если переменная стоит на true,тогда паралакс свитчит плавно
						
						TempMove3.position = Vector3.Lerp (TempMove3.position, TempMoveTo3.position, Time.deltaTime * Speed);//перемещение
						
						if (Vector3.Distance (TempMove3.position, TempMoveTo3.position) < 0.2f) {//когда достигнута нужная позиция,переменная стоит на false
								MoveTemp3 = false;			
						} 
						
						
						
				}

				if (MoveTemp4 == true) {//если переменная стоит на true,тогда паралакс свитчит плавно
						
						TempMove4.position = Vector3.Lerp (TempMove4.position, TempMoveTo4.position, Time.deltaTime * Speed);//перемещение
						
						if (Vector3.Distance (TempMove4.position, TempMoveTo4.position) < 0.2f) {//когда достигнута нужная позиция,переменная стоит на false
								MoveTemp4 = false;			
						} 
						
						
						
				}

				if (MoveTemp5 == true) {//если переменная стоит на true,тогда паралакс свитчит плавно
						
						TempMove5.position = Vector3.Lerp (TempMove5.position, TempMoveTo5.position, Time.deltaTime * Speed);//перемещение
						
						if (Vector3.Distance (TempMove5.position, TempMoveTo5.position) < 0.2f) {//когда достигнута нужная позиция,переменная стоит на false
								MoveTemp5 = false;			
						} 
						
						
						
				}













		// Escape acts only when the Click component is enabled and a menu other than the main one
		// is open; the CurrentMenu branches pick which button gets its press animation reversed in
		// BackIE.
		if (Input.GetKeyDown (KeyCode.Escape) && gameObject.GetComponent<Click> ().enabled == true && CurrentMenu != "MainMenu" && CurrentMenu != null) {//отрабатываем нажатие на энфорсе
				if (CurrentMenu == "Stuff")
						TempBtn = StuffBtn;

				if (CurrentMenu == "Options")
						TempBtn = OptionsBtn;
			
				if (CurrentMenu == "Play")
						TempBtn = PlayBtn;

				if (CurrentMenu == "About")
						TempBtn = AboutBtn;


						StartCoroutine (BackIE ());
				}	




		}


		







	/// <summary>
	/// Play, Options and About share one pattern: sound, set CurrentMenu, then run the press
	/// animation, which reads CurrentMenu to choose the panels.
	/// </summary>
	public void Play()
		{
				PlaySound(sounds[0]);
			    CurrentMenu = "Play";
				StartCoroutine(ButtonClick(PlayBtn));
				TempBtn = PlayBtn;
		}

	public void Options()
		{
			PlaySound(sounds[0]);
			CurrentMenu = "Options";
			StartCoroutine(ButtonClick(OptionsBtn));
			TempBtn = OptionsBtn;
		}

	public void Stuff()
	{
			StartCoroutine(StuffIE());

	}

	/// <summary>
	/// Input is blocked at once by disabling UICamera; ButtonClick re-enables it after TimeToMove,
	/// while the label colour resets after a fixed one second.
	/// </summary>
	public IEnumerator StuffIE()
	{
			PlaySound(sounds[0]);
			Camera.main.GetComponent<UICamera>().enabled=false;
			StuffBtnLabel.GetComponent<UILabel>().color = ClickColor;
			CurrentMenu = "Stuff";	
			StartCoroutine(ButtonClick(StuffBtn));
			TempBtn = StuffBtn;
			yield return new WaitForSeconds(1);
			StuffBtnLabel.GetComponent<UILabel>().color = DefaultColor;
	}


	public void About()
		{
			PlaySound(sounds[0]);
			CurrentMenu = "About";
			StartCoroutine(ButtonClick(AboutBtn));
			TempBtn = AboutBtn;
		}


public void Back()
{
	PlaySound(sounds[0]);
	StartCoroutine(BackIE());
   
	

}





/// <summary>
/// The first branch skips "Stuff" because the items button only swaps the level map for the items
/// panel, with no press animation and no hiding of the button column.
/// </summary>
IEnumerator ButtonClick (GameObject CurBtn)//анимация нажатия кнопки
{
	if (CurrentMenu != "Stuff") {//если выбрана кнопка игрушки,то анимация и отображение будет другим
				CurBtn.animation ["Click"].speed = 1;//прогержать анимацию вперед
				CurBtn.animation ["Click"].time = 0;//запустить анимацию с начала
				CurBtn.renderer.materials [1].color = ClickColor;//названия
				CurBtn.transform.FindChild ("Box012").renderer.materials [0].color = ClickColor;//иконки
				CurBtn.animation.Play ();//проиграть анимацию
				// UICamera stays disabled during the animation and the slide so taps cannot start
				// a second transition halfway through one.
				Camera.main.GetComponent<UICamera>().enabled=false;		

				// Waits for the clip length so panels start moving only after the press animation
				// ends.
				yield return new WaitForSeconds (CurBtn.animation.clip.length);

		// This uses slot 5, so the Options branch below reassigning the same slot to the same
		// targets changes nothing.
		TempMove5 = ButtonsPanel.transform;//кнопки меню к краю экрана(если выбрана кнопка игрушки,то не скрывать)
		TempMoveTo5 = ButtonsPanelB.transform;
		MoveTemp5 = true;
		
				if (CurrentMenu == "Play") {
						TempMove = PanelLevelMap.transform;
						TempMoveTo = PanelLevelMapB.transform;
						MoveTemp = true;

						TempMove2 = StuffBtn.transform;
						TempMoveTo2 = StuffBtnB.transform;
						MoveTemp2 = true;

						TempMove3 = BackBtn.transform;
						TempMoveTo3 = BackBtnB.transform;
						MoveTemp3 = true;
			
						PlaySound(sounds[1]);
			
							// Level buttons appear and scrolling is enabled only after the slide,
							// so the map cannot be dragged while slot 1 still moves it.
							yield return new WaitForSeconds (TimeToMove);
							Camera.main.GetComponent<UICamera>().enabled=true;
			  foreach (LevelBtn btn in LevelsBtns) {
				btn.Show();
				LevelMapDrag.GetComponent<LevelScroll>().enabled=true;//позваляем скроллированние,но только после анимации(когда появяться кнопки уровней)
			  }

				} 

					if (CurrentMenu=="Options") {


					Camera.main.GetComponent<UICamera>().enabled=false;

					TempMove5 = ButtonsPanel.transform;
					TempMoveTo5 = ButtonsPanelB.transform;
					MoveTemp5 = true;
			
						TempMove = OptionsPanel.transform;
						TempMoveTo = OptionsPanelB.transform;
						MoveTemp = true;

						TempMove2 = BackBtn.transform;
						TempMoveTo2 = BackBtnB.transform;
						MoveTemp2 = true;
			
					PlaySound(sounds[1]);
					yield return new WaitForSeconds (TimeToMove);
					Camera.main.GetComponent<UICamera>().enabled=true;


					
				}

					if (CurrentMenu=="About") {

					TempMove = AboutPanel.transform;
					TempMoveTo = AboutPanelB.transform;
					MoveTemp = true;
				
					TempMove2 = BackBtn.transform;
					TempMoveTo2 = BackBtnB.transform;
					MoveTemp2 = true;
				
					PlaySound(sounds[1]);
					yield return new WaitForSeconds (TimeToMove);
					Camera.main.GetComponent<UICamera>().enabled=true;
					
					
				}





}	





	// Entering items: map scrolling is turned off first, because Update stops slot 1 whenever
	// scrolling is on in "Play", which would freeze the map slide.
	if (CurrentMenu == "Stuff") {//нажатые на игрушки
				LevelMapDrag.GetComponent<LevelScroll>().enabled=false;//отключаем скроллирование карты уровней

					TempMove = PanelLevelMap.transform;
					TempMoveTo = PanelLevelMapA.transform;
					MoveTemp = true;

					TempMove2 = PanelStuff.transform;
					TempMoveTo2 = PanelStuffB.transform;
					MoveTemp2 = true;

					TempMove3 = StuffBtn.transform;
					TempMoveTo3 = StuffBtnA.transform;
					MoveTemp3 = true;

					PlaySound(sounds[1]);
					yield return new WaitForSeconds (TimeToMove);
					Camera.main.GetComponent<UICamera>().enabled=true;
									

				} 








}





/// <summary>
/// Back acts on CurrentMenu: from "Play" it returns to the main menu, from "Stuff" it returns to
/// the level map, from "Options" or "About" it closes that panel.
/// </summary>
IEnumerator BackIE()
{

		// Scrolling is disabled before any slide so Update will not cancel slot 1 mid-move.
		LevelMapDrag.GetComponent<LevelScroll>().enabled=false;

		BackBtnLabel.GetComponent<UILabel>().color = ClickColor;

		// Any other value, including null and "Play", counts as leaving the level map; CurrentMenu
		// becomes "MainMenu" so the later branches in this method do not also run.
		if (CurrentMenu != "Stuff" && CurrentMenu != "Options" && CurrentMenu != "About") {//нажатие обратно(из других меню,кроме игрушек),до выбора любого уровня
						CurrentMenu = "MainMenu";	
			Camera.main.GetComponent<UICamera>().enabled=false;

			TempMove = ButtonsPanel.transform;
						TempMoveTo = ButtonsPanelA.transform;
						MoveTemp = true;
			
						TempMove2 = PanelLevelMap.transform;
						TempMoveTo2 = PanelLevelMapA.transform;
						MoveTemp2 = true;

						TempMove3 = StuffBtn.transform;
						TempMoveTo3 = StuffBtnA.transform;
						MoveTemp3 = true;

						TempMove4 = BackBtn.transform;
						TempMoveTo4 = BackBtnA.transform;
						MoveTemp4 = true;
						
						PlaySound(sounds[1]);
						yield return new WaitForSeconds (TimeToMove);
						BackBtnLabel.GetComponent<UILabel>().color = DefaultColor;
				// Speed -1 with time set to the clip end plays the press animation in reverse,
				// raising the button back up; PlayBtn's clip length is used as the duration for
				// every button.
				TempBtn.animation ["Click"].speed = -1;
				TempBtn.animation ["Click"].time = PlayBtn.animation.clip.length;
				TempBtn.animation.Play ();
				yield return new WaitForSeconds (PlayBtn.animation.clip.length);
				TempBtn.renderer.materials [1].color = DefaultColor;
		TempBtn.transform.FindChild ("Box012").renderer.materials [0].color = DefaultColor;
		Camera.main.GetComponent<UICamera>().enabled=true;
				// Cleared to null so the Escape check in Update ignores input until a new menu is
				// opened.
				CurrentMenu=null;//нажатые с энфорса
			
			
		}






	// Returns from items to the level map and sets CurrentMenu to "Play", so a further Back goes
	// on to the main menu.
	if (CurrentMenu == "Stuff") {//как и выше,для нажатых на энфорсе
				// The items screen is reached from the map, so the button to animate back later is
				// the Play button.
				TempBtn = PlayBtn;//присваиваем временной кнопке play для анимации
			Camera.main.GetComponent<UICamera>().enabled=false;

			TempMove = PanelStuff.transform;
					TempMoveTo = PanelStuffA.transform;
					MoveTemp = true;
			
					TempMove2 = PanelLevelMap.transform;
					TempMoveTo2 = PanelLevelMapB.transform;
					MoveTemp2 = true;

					TempMove3 = StuffBtn.transform;
					TempMoveTo3 = StuffBtnB.transform;
					MoveTemp3 = true;
			PlaySound(sounds[1]);
					yield return new WaitForSeconds (TimeToMove);
			Camera.main.GetComponent<UICamera>().enabled=true;
					BackBtnLabel.GetComponent<UILabel>().color = DefaultColor;
					// Scrolling is re-enabled only after the slide ends, for the same reason as on
					// entry.
					LevelMapDrag.GetComponent<LevelScroll>().enabled=true;//включаем скроллинг уровней
					CurrentMenu = "Play";
			
				}



		if (CurrentMenu == "Options" || CurrentMenu == "About") {//если нажатие обратно,но из меню опций
			Camera.main.GetComponent<UICamera>().enabled=false;

				// The reverse setup is prepared now but played only after the panels finish
				// sliding.
				TempBtn.animation ["Click"].speed = -1;
				TempBtn.animation ["Click"].time = PlayBtn.animation.clip.length;
			if (CurrentMenu == "Options") {
						TempMove5 = OptionsPanel.transform;
						TempMoveTo5 = OptionsPanelA.transform;
						MoveTemp5 = true;
			} 

			if (CurrentMenu == "About") {
						TempMove5 = AboutPanel.transform;
						TempMoveTo5 = AboutPanelA.transform;
						MoveTemp5 = true;
			} 


						TempMove2 = BackBtn.transform;
						TempMoveTo2 = BackBtnA.transform;
						MoveTemp2 = true;

						TempMove3 = ButtonsPanel.transform;
						TempMoveTo3 = ButtonsPanelA.transform;
						MoveTemp3 = true;
			
			
						PlaySound(sounds[1]);
						yield return new WaitForSeconds (TimeToMove);
						BackBtnLabel.GetComponent<UILabel>().color = DefaultColor;

						TempBtn.animation.Play ();
						yield return new WaitForSeconds (PlayBtn.animation.clip.length);
						TempBtn.renderer.materials [1].color = DefaultColor;
						TempBtn.transform.FindChild ("Box012").renderer.materials [0].color = DefaultColor;
						Camera.main.GetComponent<UICamera>().enabled=true;
						CurrentMenu = null;
			
			
			
		}



}



/// <summary>
/// Reusing one AudioSource means a new sound cuts off any sound still playing.
/// </summary>
void PlaySound(AudioClip sound)
{
		audio.clip = sound;
		audio.Play ();



}



}
