/*
 * Switches the options menu to one tab on click. Two "on" objects take ColorsOn and four "off"
 * objects alternate ColorsOff[0] and [1]. Then every PanelsOff object is hidden before every
 * PanelsOn object is shown.
 */
using UnityEngine;





public class ChooseOptions : MonoBehaviour
{
	
	public GameObject[] ChoosingPanelColorOn;
	public GameObject[] ChoosingPanelColorOff;

	public GameObject[] PanelsOff;
	public GameObject[] PanelsOn;

	public Color[] ColorsOn;
	public Color[] ColorsOff;

	void OnClick()//Переключение кнопок опций в меню опций
	{

		// Each slot is null-checked, but the arrays must still hold at least two and four entries,
		// or indexing throws.
		if(ChoosingPanelColorOn[0]!=null)
			ChoosingPanelColorOn[0].GetComponent<UISprite>().color=ColorsOn[0];
		if(ChoosingPanelColorOn[1]!=null)
			ChoosingPanelColorOn[1].GetComponent<UISprite>().color=ColorsOn[1];
		if(ChoosingPanelColorOff[0]!=null)
			ChoosingPanelColorOff[0].GetComponent<UISprite>().color=ColorsOff[0];
		if(ChoosingPanelColorOff[1]!=null)
			ChoosingPanelColorOff[1].GetComponent<UISprite>().color=ColorsOff[1];
		if(ChoosingPanelColorOff[2]!=null)
			ChoosingPanelColorOff[2].GetComponent<UISprite>().color=ColorsOff[0];
		if(ChoosingPanelColorOff[3]!=null)
			ChoosingPanelColorOff[3].GetComponent<UISprite>().color=ColorsOff[1];


		foreach(GameObject panel in PanelsOff)
		{
			if(panel!=null)
				panel.SetActive(false);
		}

		foreach(GameObject panel in PanelsOn)
		{
			if(panel!=null)
				panel.SetActive(true);
		}


	}

}
