/*
 * Plays a sprite sheet by moving the texture offset across tiles. Awake sets the tile scale, then
 * Zero and PlaySprt call each other in a chain: Zero works out the offset for index and starts
 * PlaySprt, which waits one frame's time, applies that offset, advances index and calls Zero
 * again.
 */
using UnityEngine;
using System.Collections;
 
public class animSprite : MonoBehaviour {
	
	public int uvAnimationTileX = 24;
	public int uvAnimationTileY = 1; 
	public int framesPerSecond = 1;			
	public Vector2 size;
	public int allIndex;
	public int index;
	public Vector2 offset;
	public bool destroy;
	
	void Awake(){
	allIndex = uvAnimationTileX * uvAnimationTileY;
	size = new Vector2(1.0f/uvAnimationTileX, 1.0f/uvAnimationTileY);
	renderer.material.SetTextureScale("_MainTex", size);
	Zero();		
	}	
	
	public void repeat(){
	// Stops the running chain before restarting at the first tile, so two chains never run at
	// once.
	StopAllCoroutines();
	index = 0;
	Zero();
	}
	
		public void Zero(){	
		float u = index % uvAnimationTileX;
		float v = index / uvAnimationTileX;
		// Rows are counted from the top, hence the flip; on a 24 × 1 sheet index 5 gives u 5, v 0
		// and offset (5/24, 0).
		offset = new Vector2(u*size.x, 1.0f - size.y - v*size.y);
		if(index == allIndex)
			index = 0;		
		StartCoroutine(PlaySprt());
		}
		
		IEnumerator PlaySprt () {
		yield return new WaitForSeconds (1.0f/framesPerSecond);
		renderer.material.SetTextureOffset("_MainTex", offset);		
		index++;
		
		// With destroy set, the object is removed once the last tile has been shown instead of
		// looping.
		if (destroy)
			if(index == allIndex)
				Destroy(gameObject);
		
		Zero();
		}
}
