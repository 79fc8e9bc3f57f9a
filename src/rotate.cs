/*
 * While isActive is true, turns the transform by rotateSpeed degrees about each selected local
 * axis every frame. autoStart sets isActive at start.
 */
using UnityEngine;

public class rotate : MonoBehaviour {
	public bool x;
	public bool y;
	public bool z;
	public bool autoStart;
	public bool isActive;
	public float rotateSpeed = 10.0f;
	
	
	void Start () {
	if(autoStart){isActive = true;}
	}
	
	void Update () {
		
		if(isActive) {
			if(x) {
				transform.Rotate(rotateSpeed, 0, 0);
			}
			if(y) {
				transform.Rotate(0, rotateSpeed,0);
			}
			if(z) {
				transform.Rotate(0, 0,rotateSpeed);
			}
			
		}
	}
	
}
