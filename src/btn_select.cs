/*
 * Saves Ctrl_ID as the "Options_Control" choice and tints this button pressColor. It disables its
 * own collider so it cannot be pressed again, and re-enables and tints disColor every button in
 * OtherBtns.
 */
using UnityEngine;



//Скрипт для выбора управления в окне опций.



public class btn_select : MonoBehaviour {

		public Color pressColor;
		public Color disColor;
		public GameObject[] OtherBtns;
		public int Ctrl_ID; //управление в текущей сессии
		

	void OnClick(){
			PlayerPrefs.SetInt("Options_Control", Ctrl_ID);

			gameObject.transform.FindChild("Background").GetComponent<UISprite>().color = pressColor;
			gameObject.collider.enabled = false;

			foreach ( GameObject btn in OtherBtns ){
				btn.collider.enabled = true;
				btn.transform.FindChild("Background").GetComponent<UISprite>().color = disColor;
			}
		}

}
