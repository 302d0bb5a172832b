/*
 * A colour swatch button. SetColor stores color under Part plus "Color_r", "_g", "_b" and "_a",
 * where SetColor components read it. It also sinks this button and returns the other buttons to
 * the positions they had at Start.
 */
using UnityEngine;

public class ChooseColor : MonoBehaviour {
	public Color color;
	public string Part;
	public Vector3 TempPos;
	void Start () {
	TempPos = gameObject.transform.localPosition;
	}
	public GameObject[] OtherBtns;
	
	void SetColor(){
		// Mesh swatches sink to y -2, Energy swatches to y -0.25.
		if(Part == "Mesh"){
			gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x,-2f, gameObject.transform.localPosition.z);}
		if(Part == "Energy"){
			gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x,-0.25f, gameObject.transform.localPosition.z);}
		PlayerPrefs.SetFloat(Part + "Color_r", color.r);
		PlayerPrefs.SetFloat(Part + "Color_g", color.g);
		PlayerPrefs.SetFloat(Part + "Color_b", color.b);	
		PlayerPrefs.SetFloat(Part + "Color_a", color.a);
		Down();
	}

	void Down(){
		foreach(GameObject btn in OtherBtns){
			// Each other button needs its own ChooseColor, whose TempPos was set in its Start.
			if(btn.GetComponent<ChooseColor>().TempPos != btn.transform.localPosition){
				btn.transform.localPosition = btn.GetComponent<ChooseColor>().TempPos;}
		}

	}

}
