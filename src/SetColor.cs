/*
 * Paints one material of this object with the colour that ChooseColor saved for Part. If update is
 * set, it repaints every frame so the colour follows new picks.
 */
using UnityEngine;

public class SetColor : MonoBehaviour {
	
	public Color MainColor;
	public string Part;
	public int MaterialID;
	public bool update = true;
	
	void Awake(){
		MainColor.r = PlayerPrefs.GetFloat(Part + "Color_r");
		MainColor.g = PlayerPrefs.GetFloat(Part + "Color_g");
		MainColor.b = PlayerPrefs.GetFloat(Part + "Color_b");
		MainColor.a = PlayerPrefs.GetFloat(Part + "Color_a");
		if(Part != "Energy"){
				// For parts other than Energy, the material index comes from the current
				// SetMeshPlayer entry's id_color.
				MaterialID = gameObject.GetComponent<SetMeshPlayer>().mat[gameObject.GetComponent<SetMeshPlayer>().ID].id_color;
		}
		// Missing keys read as 0, so painting waits until all four components are saved.
		if(PlayerPrefs.HasKey(Part + "Color_r") && PlayerPrefs.HasKey(Part + "Color_g") && PlayerPrefs.HasKey(Part + "Color_b")  && PlayerPrefs.HasKey(Part + "Color_a")){
			gameObject.renderer.materials[MaterialID].color = MainColor;
		}
	}
	void Update(){
		if(update){
			MainColor.r = PlayerPrefs.GetFloat(Part + "Color_r");
			MainColor.g = PlayerPrefs.GetFloat(Part + "Color_g");
			MainColor.b = PlayerPrefs.GetFloat(Part + "Color_b");
			MainColor.a = PlayerPrefs.GetFloat(Part + "Color_a");
			if(PlayerPrefs.HasKey(Part + "Color_r") && PlayerPrefs.HasKey(Part + "Color_g") && PlayerPrefs.HasKey(Part + "Color_b")  && PlayerPrefs.HasKey(Part + "Color_a")){
			gameObject.renderer.materials[MaterialID].color = MainColor;}
		}
	}
}
