using UnityEngine;


public class NextBtn:MonoBehaviour
{

//Если следующий уровень на той же карте,но другого типа,то вписываем тип уровня.

		public string LevelType;
		public int Number;
		public float Delay;
		public int plusN;
		public GameObject LoadingPanel;
		public GameObject Interface;
		
		// Use this for initialization
		void Start () {
				
			// The next level number comes from the build index, plus 1 and plusN; e.g. loaded
			// index 3 with plusN 0 loads "Level_<LevelType>_4".
			Number=Application.loadedLevel+1+plusN;
		}
		
		void OnClick()
		{

			if(LoadingPanel!=null)
			{
				LoadingPanel.SetActive(true);
				Interface.SetActive(false);
			}
	
			Application.LoadLevel  ("Level_"+LevelType+"_"+Number);
		}

}
