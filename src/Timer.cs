/*
 * Counts myTimer down, or up when plus is set, and shows it as minutes and seconds in myLabel
 * while it is above zero. Separately, myTimerLeft counts up from zero every frame into the string
 * time_. For example, myTimer 75.4 gives minutes 1 and seconds 15, shown as "01:15".
 */
using UnityEngine;

public class Timer : MonoBehaviour
{
	public bool plus = false;
	public UILabel myLabel;
	public float myTimer = 20f;	
	public string time_;
	public float myTimerLeft;

	
	void Start()
	{		
		myTimerLeft = 0;
	}
	
	void Update()
	{

		// Once myTimer falls to zero or below it stops changing, in either mode.
		if (myTimer > 0){
				
				if (plus)
				myTimer += Time.deltaTime;

				if (!plus)
				myTimer -= Time.deltaTime;

				int minutes_ = Mathf.FloorToInt(myTimer / 60);
				int seconds_ = Mathf.FloorToInt(myTimer - minutes_ * 60);
				
				myLabel.text = string.Format("{00:00}:{01:00}", minutes_, seconds_);
		}

		myTimerLeft += Time.deltaTime;

		int minutesLeft = Mathf.FloorToInt(myTimerLeft / 60);
		int secondsLeft = Mathf.FloorToInt(myTimerLeft - minutesLeft * 60);
		time_ = string.Format("{00:00}:{01:00}", minutesLeft, secondsLeft);
					
		// From then on the label is forced to "00:00" and tinted red every frame.
		if (myTimer < 0){
			gameObject.GetComponent<UILabel>().color = Color.red;
			myLabel.text = "00:00";
		}
	}
}
