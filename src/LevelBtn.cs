/*
 * Drives one level button on the level map from saved progress. Awake loads Status and Stars_Count
 * for LevelID, and Start colors the bridge cubes, the three star meshes and the button by them.
 * Status 2 shows the closed texture and blocks loading. Load flashes the button, shows
 * LoadingPanel and opens the level scene, and Show plays the picture animation only for Status 0.
 */
using UnityEngine;
using System.Collections;

public class LevelBtn : MonoBehaviour {
  public int Status;

  public GameObject[] Stars;
  public int Stars_Count;
  public  GameObject  ColorObject;
  public Color[] ColorStars;
  public Color[] StatusColor;

  public Color Click;
  public int LevelID;

  public Texture closed;
  public Texture opend;

  public GameObject[] Bridge;

  public string Group;
  
  public bool certain_level = false;
  public string level_name;
 	
 public LevelScroll scroll;
 
 public LevelBtn[] NextLevels;
  
  public GameObject LoadingPanel;


	
	void Awake ()
	 {
		// Without a saved key, Status keeps its inspector value; Finish saves 1 once a level is
		// completed.
		if(PlayerPrefs.HasKey("Status_lvl"+LevelID))
		{
		Status = PlayerPrefs.GetInt("Status_lvl"+LevelID);
		}
	
		Stars_Count = PlayerPrefs.GetInt("Stars_lvl"+LevelID);
		
		
		// A completed level turns each next level still at 2 into 0, opening it.
		foreach(LevelBtn level in NextLevels)
		  {
			if(Status == 1 && level.Status == 2)
			{
			level.Status = 0;
			}
		  }
		
	 }

     void Start()
		{
		if(Bridge!= null)
		{
		switch (Status)
		   {
		   case 0 :
		    foreach(GameObject cube in Bridge)
			{
		    cube.renderer.material.color = StatusColor[0];
			}
		   break;
		   
		   case 1 :
		    foreach(GameObject cube in Bridge)
			{
		    cube.renderer.material.color = StatusColor[1];
			}
		   break;
		   
		   case 2 :
		    foreach(GameObject cube in Bridge)
			{
		    cube.renderer.material.color = StatusColor[2];
			}
			break;
			
		   }
		  }
		

		if(Stars[0] != null)
		   {
		// Earned stars take ColorStars[1] on material 1, filling from Stars[0] upward, and the
		// rest take ColorStars[0]; for example, 2 gives lit, lit, unlit.
		switch(Stars_Count)
		    {
		   case 0 :
			foreach(GameObject star in Stars)
			   {
			    star.renderer.materials[1].color = ColorStars[0];
			   }
		    break;
		   
		   case 1 :
		    Stars[0].renderer.materials[1].color = ColorStars[1];
		   	Stars[1].renderer.materials[1].color = ColorStars[0];
		    Stars[2].renderer.materials[1].color = ColorStars[0];
		    break;
		   
		   case 2 :
		   	Stars[0].renderer.materials[1].color = ColorStars[1];
			Stars[1].renderer.materials[1].color = ColorStars[1];
			Stars[2].renderer.materials[1].color = ColorStars[0];
		    break;

		    case 3 :
		    Stars[0].renderer.materials[1].color = ColorStars[1];
		    Stars[1].renderer.materials[1].color = ColorStars[1];
		    Stars[2].renderer.materials[1].color = ColorStars[1];
		    break;
			
		   }
		   }
			
			switch (Status)
		   {
		   case 0 :
			  ColorObject.renderer.materials[0].mainTexture = opend;
		    ColorObject.renderer.materials[1].color = StatusColor[0];
		   break;
		   
		   case 1 :
		   transform.parent.FindChild("Picture").animation.Play();
		    ColorObject.renderer.materials[0].mainTexture = opend;
		    ColorObject.renderer.materials[1].color = StatusColor[1];
		   break;
		   
		   case 2 :
		    ColorObject.renderer.materials[0].mainTexture = closed;
		    ColorObject.renderer.materials[1].color = StatusColor[2];	
			break;
			
		   }
			
		}
		IEnumerator Load()
		{
		// Nothing loads while scroll.swipe is set, so dragging the level list does not open a
		// level.
		if(Status != 2 && !scroll.swipe)
		  {
			ColorObject.renderer.materials[1].color = Click;
			
		    yield return new WaitForSeconds(0.1f);
			
			if(LoadingPanel != null)
			{
			LoadingPanel.SetActive(true);
			}
			
			yield return new WaitForSeconds(0.1f);
			
			// The scene name is Level_<Group>_<LevelID>, so Group A and LevelID 3 give Level_A_3,
			// unless certain_level selects level_name.
			if(!certain_level)
			{
				Application.LoadLevel("Level_"+ Group +"_"+ LevelID);
			}
			
			if(certain_level)
			{
				Application.LoadLevel(level_name);
			}
		    }
		   }
		
	public void Show()
	{
		switch (Status)
		   {
		   case 0 :
		   transform.parent.FindChild("Picture").animation.Play();
	       break;
		   
		   case 1 :
		    break;
		   
		   case 2 :
             break;
			
		   }
		
		}
	}
