/*
 * Asks iTween to rotate target by rotAmount about each selected axis over moveSpeed seconds with
 * linear easing. This happens at start when autoStart is set, or whenever startAnim is called.
 * Each selected axis issues its own RotateBy call with its own hashtable, so selecting two or
 * three axes makes two or three calls on the same target.
 */
using UnityEngine;
using System.Collections;

public class rotateObject : MonoBehaviour {
    
	public GameObject target;
	public bool rotX;
	public bool rotY;
	public bool rotZ;
	public bool autoStart;
	public float rotAmount = 0.25f;
	public float moveSpeed = 5.0f;
	
	public void Start () {
		if(autoStart) {
			startAnim();
		}
	}
	
	public void startAnim () {
		
			if(rotX) {
				Hashtable hash = new Hashtable();
				hash.Add("amount", new Vector3(rotAmount,0,0));
				hash.Add("time", moveSpeed);
			hash.Add("easetype", "linear");
				iTween.RotateBy(target, hash);
				
			}
		
			if(rotY) {
				Hashtable hash2 = new Hashtable();
				hash2.Add("amount", new Vector3(0,rotAmount,0));
				hash2.Add("time", moveSpeed);
				hash2.Add("easetype" , "linear");
				iTween.RotateBy(target, hash2);
				
			}
		
			if(rotZ) {
				Hashtable hash = new Hashtable();
				hash.Add("amount", new Vector3(0,0,rotAmount));
				hash.Add("time"  , moveSpeed);
				hash.Add("easetype"  , "linear");
				iTween.RotateBy(target, hash);
				
			}
		
	}
}
