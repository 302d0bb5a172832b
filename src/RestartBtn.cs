using UnityEngine;
using System.Collections;

public class RestartBtn : MonoBehaviour {
	public float Delay;
	void Start () {}

	IEnumerator OnClick (){
		// Scaled by timeScale so the delay stays in real seconds while paused.
		yield return new WaitForSeconds (Delay*Time.timeScale);
		// timeScale carries over scene loads, so it is reset before reloading.
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel);
	}
}
