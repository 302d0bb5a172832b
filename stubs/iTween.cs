// Stand-in for iTween: RotateAdd and ScaleTo, at once for time 0, else eased over the time by a tween component.
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 from, to;
	float duration, elapsed;

	public static void RotateAdd (GameObject target, Vector3 amount, float time)
	{
		if (time <= 0) {
			target.transform.Rotate (amount);
			return;
		}
		iTween tween = target.AddComponent<iTween> ();
		tween.from = target.transform.eulerAngles;
		tween.to = tween.from + amount;
		tween.duration = -time;
	}

	public static void ScaleTo (GameObject target, Vector3 scale, float time)
	{
		if (time <= 0) {
			target.transform.localScale = scale;
			return;
		}
		iTween tween = target.AddComponent<iTween> ();
		tween.from = target.transform.localScale;
		tween.to = scale;
		tween.duration = time;
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		float t = Mathf.Clamp (elapsed / System.Math.Abs (duration), 0, 1);
		// Eases in and out.
		Vector3 value = Vector3.Lerp (from, to, t * t * (3 - 2 * t));
		if (duration < 0) transform.eulerAngles = value;
		else transform.localScale = value;
		if (t >= 1) Destroy (this);
	}
}
