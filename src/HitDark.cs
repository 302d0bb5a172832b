/*
 * Plays a hit effect. Hit_Overlay vibrates the device when Option_vibration is 1, shows the
 * Overlay sprite in white at the given alpha and tints EnergySphere. After time seconds it sets
 * back, so Update fades both toward the colors saved in Start. Awake turns vibration on by
 * default.
 */
using UnityEngine;
using System.Collections;

public class HitDark : MonoBehaviour 
{
 public UISprite panel;

 public Color mainColor;
 public Color sColor;
 public float k;

 public Renderer EnergySphere;
 public Color tempColorEnergy;
 private bool back;
 
	void Awake()
	{
	 if(!PlayerPrefs.HasKey("Option_vibration"))
		{
		 PlayerPrefs.SetInt("Option_vibration",1);
		}
	}
	
	void Start () 
	{
	 panel = transform.FindChild("Darkness").FindChild("Overlay").GetComponent<UISprite>(); 
	 sColor = panel.color;
	 tempColorEnergy = EnergySphere.renderer.material.color;
	}
	void UpdateColor()
	{
	tempColorEnergy = EnergySphere.renderer.material.color;
	}
	
	void Update()
	{
	 if(back)
	 {
	 // The fade rate is deltaTime/k, with k set to the hit's time; for example, time 0.5 at 60 fps
	 // closes about 3% of the gap per frame.
	 panel.color = Color.Lerp(panel.color,sColor,Time.deltaTime / k);
	 EnergySphere.renderer.material.color = Color.Lerp(EnergySphere.renderer.material.color, tempColorEnergy, Time.deltaTime / k);
	 }
	 if(panel.color == sColor)
	   {
	   back = false; 
	   }
	} 
	
 public	void Hit_Overlay(string spritename, float a_chanel_main, Color energy_hit_color, float a_chanel_energy, float time)
  {
	   if(PlayerPrefs.GetInt("Option_vibration") ==1)
		{
	      Handheld.Vibrate();
		}
	  Color panelColor = Color.white;
	  panelColor.a = a_chanel_main;
	  
	  Color energy_hit = energy_hit_color;

	  energy_hit.a = a_chanel_energy;
      EnergySphere.renderer.material.color = energy_hit;

	  panel.spriteName = spritename;
	  panel.color= panelColor;
	  panel.gameObject.SetActive(true);
	  StartCoroutine(off(time));
  }
  IEnumerator off( float t)
  {
  k = t;
  yield return new WaitForSeconds(t);
  back = true;
  }
}
