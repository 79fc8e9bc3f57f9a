/*
 * Turns the object's renderer off with hide and on with unHide.
 */
using UnityEngine;

public class hideRenderer : MonoBehaviour {
	
	void hide () {
	renderer.enabled = false;
	}
	
	void unHide(){
	renderer.enabled = true;	
	}
}
