/*
 * Ends a failed level. Fail_Start logs the screen when GoogleAnalytics.instance exists, disables
 * BallP, stops the Energy child's audio, plays LoseSound, and swaps the game interface for the
 * lose interface.
 */
using UnityEngine;

public class Fail_Lose : MonoBehaviour {

	public GameObject[] Interface_Game;
	
	public GameObject[] Interface_Lose;

	public AudioClip LoseSound;

	// Use this for initialization
	void Start () {
	}

	public void Fail_Start () {
		if(GoogleAnalytics.instance){
		GoogleAnalytics.instance.LogScreen("Level " + Application.loadedLevel + " Lose/End");}
		gameObject.GetComponent<BallP>().enabled = false;
		gameObject.transform.FindChild("Energy").audio.Stop();
		audio.clip = LoseSound;
		audio.Play();
		foreach(GameObject game in Interface_Game)
			{
				game.SetActive(false);
			}
		foreach(GameObject lose in Interface_Lose)
			{
				lose.SetActive(true);
			}
	
	}
}
