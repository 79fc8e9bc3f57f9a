/*
 * Swaps the GUITexture on indicator between the red and blue textures when setRed or setBlue is
 * called.
 */
using UnityEngine;

public class polarityIndicator : MonoBehaviour {
	public GameObject indicator;
	public Texture blue;
	public Texture red;
	public void setRed () {
		
		indicator.GetComponent<GUITexture>().texture = red;
	}
	public void setBlue () {
		
		indicator.GetComponent<GUITexture>().texture = blue;
	}
}
