/*
 * Loads the scene named by level as soon as it starts.
 */
using UnityEngine;

public class StartGame : MonoBehaviour {
	public string level;
	void Start () {
		Application.LoadLevel (level);
	}
}
