using UnityEngine;
using System.Collections;

public class RestartBtn : MonoBehaviour {
	public float Delay;
	void Start () {}

	IEnumerator OnClick (){
		yield return new WaitForSeconds (Delay);
		// timeScale carries over scene loads, so it is reset before reloading.
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel);
	}
}
