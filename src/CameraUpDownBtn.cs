/*
 * Cycles the main camera's local z through three preset depths on each click and saves the choice
 * in PlayerPrefs. Every frame, Update eases the camera toward the target b.
 */
using UnityEngine;

public class CameraUpDownBtn : MonoBehaviour {

	public int position;
	public int[] positions;
	void Start(){
		
		b = Camera.main.transform.localPosition;
		// A missing CameraPos key keeps the current z, and a missing CameraPosN reads as 0.
		if (PlayerPrefs.HasKey("CameraPos")){
			b.z = PlayerPrefs.GetFloat("CameraPos");}
		position = PlayerPrefs.GetInt("CameraPosN");}
	
	void OnClick(){
		// Steps go 0 to 1, 1 to 2 and 2 back to 0.
		if(position == 2){
			b = Camera.main.transform.localPosition;
			b.z = positions[0];
			PlayerPrefs.SetFloat("CameraPos", positions[0]);
			
			PlayerPrefs.SetInt("CameraPosN", 0);
			
			position = 0;}
		else if(position == 1){
			b = Camera.main.transform.localPosition;
			b.z = positions[2];
			PlayerPrefs.SetFloat("CameraPos", positions[2]);
			PlayerPrefs.SetInt("CameraPosN", 2);
			position = 2;}
		else if(position == 0){
			b = Camera.main.transform.localPosition;
			b.z = positions[1];
			PlayerPrefs.SetFloat("CameraPos", positions[1]);
			PlayerPrefs.SetInt("CameraPosN", 1);
			position = 1;}
		
	}
	public Vector3 b;
	public float speed;
	// Update is called once per frame
	void Update () {
	// Each frame closes a fixed share of the gap, so the camera slows as it nears b.
	Camera.main.transform.localPosition = Vector3.Lerp(Camera.main.transform.localPosition, b, Time.deltaTime * speed);
	}
}
