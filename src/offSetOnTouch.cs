using UnityEngine;

public class offSetOnTouch : MonoBehaviour {

public Vector3 transformOffset;
//moves regardless of platform
public bool debugForce = false;

	// Use this for initialization
	void Start () {
		if(debugForce || platformData.isTouchStatic){
			moveByOffset();
		}
	}
	private void moveByOffset(){
		// Sets the local position instead of adding to it, so the offset is measured from the
		// parent.
		transform.localPosition = transformOffset;
	}
	// Update is called once per frame
	void Update () {
	
	}
}
