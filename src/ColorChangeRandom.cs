using UnityEngine;

public class ColorChangeRandom : MonoBehaviour {

	public int  n;
	private float timeLeft ;        // the animation keeps lerping until timeLeft equals 0
	private Color targetColor ;      // our lerp target color
	
	private void Update() {      
		// When less than one frame is left, the colour snaps to the target and a new random target
		// is picked.
		if ( timeLeft <= Time.deltaTime) {
			// transition complete
			// assign the target color
			renderer.materials[n].color = targetColor;

			// start a new transition
			targetColor = new Color(Random.value,Random.value,Random.value);
			timeLeft = 1.0f;
		}
		else {
			// transition in progress
			// calculate interpolated color
			renderer.materials[n].color = Color.Lerp(renderer.materials[n].color, targetColor, Time.deltaTime / timeLeft);

			// update the timer
			timeLeft -= Time.deltaTime;
		}
	}
}
