/*
 * Sets rotating at start when autoStart is on. While rotating is true, it calls startAnim once
 * every frame.
 */
using UnityEngine;

public class rotateBy : MonoBehaviour {
    
	public GameObject target;
	public bool rotX;
	public bool rotY;
	public bool rotZ;
	public bool autoStart;
	public float rotAmount = 0.25f;
	public float moveSpeed = 5.0f;
	public bool rotating;
	
	public void Start () {
		if(autoStart) {
			rotating = true;
		}
	}
	
	public void Update () {
		if(rotating) {
			startAnim();
		}
	}
	public void startAnim () {
		
	}
}
