/*
 * Every frame, in the editor too, fills one colour per mesh vertex with newColor and assigns the
 * whole array back, so a mesh of 24 vertices gets 24 identical colours.
 */
using UnityEngine;

[ExecuteInEditMode]
public class VertixColorPlay : MonoBehaviour 
{
	public Color newColor = Color.gray;

	void Update () 
	{
		Mesh mesh = GetComponent<MeshFilter>().mesh;
		Color[] colors = new Color[mesh.vertices.Length];
		
		for(var i=0; i < mesh.vertices.Length; i++) {
			colors[i] = newColor;
		}
		
		mesh.colors = colors;
	}
}
