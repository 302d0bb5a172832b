using UnityEngine;
using System.Collections;

public class Music : MonoBehaviour {
	
	public AudioClip[] 		SoundClip; // Массив фонов
	public AudioClip 		TempClip;
	
	private AudioSource 	SoundSource; // Ссылка на звук
	
	public bool runing;
	void Awake(){
		
		// Сохранения громкости звука при переходе
		if(PlayerPrefs.HasKey("Volume")){
			AudioListener.volume = PlayerPrefs.GetFloat("Volume");
			NGUITools.soundVolume = PlayerPrefs.GetFloat("Volume");
		}
		
		if(!PlayerPrefs.HasKey("Option_Music")){PlayerPrefs.SetInt("Option_Music", 1);}
		
		////////////////////////////
		GameObject[] musicObjects = GameObject.FindGameObjectsWithTag("Music"); 
		// Ищем что бы был только 1 экземпляр в другой уровень не переходило 2, а просто уничтожало бы то 1, что еще до этого было.
		foreach(GameObject musicObject in musicObjects){
			// When a kept copy already exists, the one arriving with the new scene destroys
			// itself.
			if( musicObject == gameObject && musicObjects.Length == 2){
				Destroy(gameObject);
			}	
		}
		DontDestroyOnLoad(gameObject); // Что бы в другой уровень не не уничтожался
		////////////////////////////
		SoundSource = gameObject.AddComponent<AudioSource>(); // Добавление аудио в сцену
		SoundSource.playOnAwake = false; // Что бы не запускался при загрузке сцены
		SoundSource.rolloffMode = AudioRolloffMode.Logarithmic; // Что бы звук стихал при отдалении от слушателя
		SoundSource.loop = false; // Нет, что бы не повторялся 1 и тот же звук
		SoundSource.volume = 0.4f; // Громкость
		// SoundClip needs at least one clip.
		TempClip = SoundClip[Random.Range(0, SoundClip.Length)]; // Рандом музыки
		SoundSource.clip = TempClip;
		SoundSource.Play(); // Запуск звука
		
		StartCoroutine("NextTrack");
		
		////////////////////////////
		if(PlayerPrefs.HasKey("Option_Music")){
			if(PlayerPrefs.GetInt("Option_Music") == 0 && audio.isPlaying){
				audio.Pause();
			}
			if(PlayerPrefs.GetInt("Option_Music") == 1 && !audio.isPlaying){
				audio.Play();
			}
		}
	}
	
	/// <summary>
	/// Repeat next track.
	/// </summary>
	void Repeat(){
		// runing keeps a second waiting NextTrack from starting.
		if(!runing){
		StartCoroutine("NextTrack");
		}
	}
	/// <summary>
	/// Функция воиспроизведения аудио по порядку
	/// </summary>
	/// <returns>
	/// Тип Корутины
	/// </returns>
	IEnumerator NextTrack(){
		// Фун-ция воиспроизведения аудио по порядку
		if(audio.isPlaying && PlayerPrefs.GetInt("Option_Music") == 1 ){
			
		runing = true;	
		// Оставшееся воспроизведение и через какое время будет запускаться новый трек
		yield return new WaitForSeconds(TempClip.length - audio.time);
			
			// Рандом следующего трека
			AudioClip nextClip = SoundClip[Random.Range(0, SoundClip.Length)];
			
			if(nextClip == TempClip){
				// Иначе новый запустится такой же как и предыдущий
				TempClip = SoundClip[Random.Range(0, SoundClip.Length)];
				audio.clip = TempClip;
			}
			else{
				TempClip = nextClip;
				audio.clip = TempClip;
			}
			audio.Play();
			runing = false;
			Repeat();
		}
		if(!audio.isPlaying){ Repeat();}
	}
	
	public void Check(){	
	// Applies the stored Option_Music: 0 pauses and stops the wait for the next track, 1 resumes
	// and restarts it.
	if(PlayerPrefs.GetInt("Option_Music") == 0){
		if(audio.isPlaying){
		audio.Pause();
		}
			if(runing){
				StopCoroutine("NextTrack");
			}
		}
	if(PlayerPrefs.GetInt("Option_Music") == 1){
			if(!audio.isPlaying){
				audio.Play();
			}
				StopCoroutine("NextTrack");
				runing = false;
				Repeat();
			
		}
	}
}
