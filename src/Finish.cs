/*
 * Records a finished level. Start_Finish, run from GameManager's end sequence, disables the
 * player's Stats and BallP and rates the run in stars from timer.myTimer. It keeps the best star
 * count and best time in PlayerPrefs, keyed by level index or name, and adds a bonus to the saved
 * EnergyCount total. It then lights the star sprites and swaps the game interface for the win one.
 */
using UnityEngine;

public class Finish : MonoBehaviour
{
public int Cur_StarCount ;
public int TotalEnergy;

public GameObject[] Interface_Game;

public GameObject[] Interface_Win;

public GameObject Player;

public UISprite[] Stars;

public UILabel EnergyLabel;

public UILabel time;

public Timer timer;

public float BestTime = 99999;

public string BestTimeL;

public UILabel Btime;

public float Star1_time;
public float Star2_time;
public float Star3_time;



public int EnergyBonus ;

public int ScorePlus ;

public Transform Arrow; 

	void Start () 
	{
	    if(GoogleAnalytics.instance)
		{
		GoogleAnalytics.instance.LogScreen("Level "+Application.loadedLevel+ " Win");
		}
		if(PlayerPrefs.HasKey("BestTime_"+Application.loadedLevelName))
		{
			BestTimeL = PlayerPrefs.GetString("BestTime_"+Application.loadedLevelName);
			BestTime = PlayerPrefs.GetFloat("BestTimeFloat_"+Application.loadedLevelName);
		}
	}

public void Start_Finish()
	{
	 if(Arrow)
		{
		Arrow.renderer.enabled = false;
		}
	 Player.transform.FindChild("Energy").audio.Stop();

		Player.GetComponent<Stats>().enabled = false;
		
		// LevelBtn reads Status_lvl by its LevelID, and 1 there marks a completed level.
		PlayerPrefs.SetInt("Status_lvl"+Application.loadedLevel,1);

		// A larger myTimer earns more stars: with Star1_time 20 and Star2_time 40, myTimer 30
		// gives 2 and 45 gives 3. A myTimer equal to either threshold matches no test and leaves
		// Cur_StarCount as it was.
		if(Star2_time < timer.myTimer)
		{
		Cur_StarCount = 3;
		}
		
		if(Star1_time < timer.myTimer &&  timer.myTimer <  Star2_time)
		{
		Cur_StarCount = 2;
		}
		
		if(timer.myTimer < Star1_time)
		{
		Cur_StarCount = 1;
		}

		
		// Only a higher star count replaces a saved one, so replaying never lowers it.
		if(PlayerPrefs.HasKey("Stars_lvl"+Application.loadedLevel))
		{
		int savedStars = PlayerPrefs.GetInt("Stars_lvl"+Application.loadedLevel);
		if(Cur_StarCount > savedStars)
		{
		PlayerPrefs.SetInt("Stars_lvl"+Application.loadedLevel,Cur_StarCount);
		}
		}
		else
		{
		PlayerPrefs.SetInt("Stars_lvl"+Application.loadedLevel,Cur_StarCount);
		}

     	time.text = timer.time_;
		
		if(PlayerPrefs.HasKey("BestTimeFloat_"+Application.loadedLevelName))
		{
			BestTime = PlayerPrefs.GetFloat("BestTimeFloat_"+Application.loadedLevelName);
		}
		
	// A lower myTimerLeft counts as better, and the default BestTime of 99999 lets the first
	// finish be stored.
	if(timer.myTimerLeft <  BestTime )
		{
			PlayerPrefs.SetString("BestTime_"+Application.loadedLevelName, timer.time_);
			PlayerPrefs.SetFloat("BestTimeFloat_"+Application.loadedLevelName, timer.myTimerLeft);
		}
		
		if(PlayerPrefs.HasKey("BestTime_"+Application.loadedLevelName))
		{
		BestTimeL = PlayerPrefs.GetString("BestTime_"+Application.loadedLevelName);
		Btime.text = BestTimeL;
		}
		
		if(!PlayerPrefs.HasKey("BestTime_"+Application.loadedLevelName))
		{
			Btime.text = timer.time_;
			PlayerPrefs.SetString("BestTime_"+Application.loadedLevelName, timer.time_);
		}
		
		// The bonus is totalEnergy*3 + stars*10 + myTimer/5 + HP/5 + ScorePlus, each term
		// truncated to int. For example, totalEnergy 12, 2 stars, myTimer 47.8 and HP 63 give
		// 36+20+9+12 = 77.
		EnergyLabel.text = (string.Empty + ((int)Player.GetComponent<Stats>().totalEnergy *3 + Cur_StarCount * 10 + ((int)timer.myTimer / 5 )+ ((int)Player.GetComponent<Stats>().HP / 5) + ScorePlus ));
		EnergyBonus = ((int)Player.GetComponent<Stats>().totalEnergy *3 + Cur_StarCount * 10 + ((int)timer.myTimer / 5 )+ ((int)Player.GetComponent<Stats>().HP / 5) + ScorePlus );
      	int Energy = PlayerPrefs.GetInt("EnergyCount");
		PlayerPrefs.SetInt("EnergyCount", Energy + EnergyBonus );
		Player.GetComponent<BallP>().enabled = false;
		
		

		// Stars light from the first slot upward, and a count of 0 leaves every sprite unchanged.
		switch(Cur_StarCount)
		{
		case 1:
		Stars[0].spriteName = "Star";	
		break;
		case 2:
		Stars[0].spriteName = "Star";
		Stars[1].spriteName = "Star";
		break;
		case 3:
		Stars[0].spriteName = "Star";
		Stars[1].spriteName = "Star";
		Stars[2].spriteName = "Star";
		break;
		}

        
	foreach (GameObject Inter in Interface_Game)
	   {
	     Inter.SetActive(false);
	   }

	
	foreach (GameObject Inter in Interface_Win)
	   {
	     Inter.SetActive(true);
	   }

	   timer.enabled = false;
		
	}
	
}
