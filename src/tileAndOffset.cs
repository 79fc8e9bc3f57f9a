/*
 * Sets this renderer's texture tiling from the absolute local Z and Y scale divided by modifier,
 * plus a fixed offset. This runs once at Start and every frame while debug_update is on.
 */
using UnityEngine;

public class tileAndOffset : MonoBehaviour {

	public bool debug_update;
	
	public float modifier = 1.0f;
	private float tile_x = 1.0f;
	private float tile_y = 1.0f;
	
	public float offset_x = 1.0f;
	public float offset_y = 1.0f;
	
	// Use this for initialization
	void Start () {
		updateTile();
	}
	
	void updateTile () {

		float newZ = transform.localScale.z;
		if (newZ < 0)
		{
			newZ = -newZ;
		}
		
		float newY = transform.localScale.y;
		if (newY < 0)
		{
			newY = -newY;
		}
		
		// For example, scale Z -4, Y 2 and modifier 2 give tiling (2, 1).
		tile_x = newZ/modifier;
		tile_y = newY/modifier;
		
		
		renderer.material.mainTextureScale = new Vector2(tile_x, tile_y);
		
		renderer.material.mainTextureOffset = new Vector2(offset_x, offset_y);	
}
	
	// Update is called once per frame
	void Update () {

	
		if(debug_update){
			updateTile();
		}
	
	}
}
