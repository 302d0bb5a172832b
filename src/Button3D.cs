using UnityEngine;

/// <summary>
/// A floor button: once the player has rolled onto it, it stays on.
/// </summary>
public class Button3D : MonoBehaviour {

	public bool ON;

	void OnTriggerEnter (Collider other) {
		if (other.tag == "Player")
			ON = true;
	}
}
