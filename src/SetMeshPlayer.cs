/*
 * Swaps this object's mesh and materials to the PlayerMeshID chosen by ChoosePlayerBtn, and tells
 * SetColor which material slot takes the custom colour.
 */
using UnityEngine;

/// <summary>
/// One entry per mesh: its materials and the slot indices used for colour, paint and hp.
/// </summary>
[System.Serializable]
public class MaterialsMeshs{
	public Material[] mats;
	public int id_color;
	public int id_paint;
	public int id_hp;
}
public class SetMeshPlayer : MonoBehaviour {
	public Mesh[] Meshes;
	public int ID;
	public MaterialsMeshs[] mat;
	public bool update;
	void Awake () {

		if(PlayerPrefs.HasKey("PlayerMeshID")) {
			ID = PlayerPrefs.GetInt("PlayerMeshID");
			gameObject.GetComponent<MeshFilter>().sharedMesh = Meshes[ID];
			
			gameObject.renderer.materials = mat[ID].mats;
			gameObject.GetComponent<SetColor>().MaterialID = mat[ID].id_color;}
		else{
			// Without a saved choice, mesh 0 is stored and used with colour slot 2.
			PlayerPrefs.SetInt("PlayerMeshID", 0);
			gameObject.GetComponent<MeshFilter>().sharedMesh = Meshes[0];
			gameObject.renderer.materials = mat[0].mats;
			gameObject.GetComponent<SetColor>().MaterialID = 2;}
	}
	void Update(){
		// With update set, the selection is reapplied every frame.
		if(update){
			if(PlayerPrefs.HasKey("PlayerMeshID")) {
				ID = PlayerPrefs.GetInt("PlayerMeshID");
				gameObject.GetComponent<MeshFilter>().sharedMesh = Meshes[ID];
				gameObject.renderer.materials = mat[ID].mats;
				gameObject.GetComponent<SetColor>().MaterialID = mat[ID].id_color;}
			}
		}
	}
