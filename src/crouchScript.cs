/*
 * Lets the player crouch with the C key while isEnabled is set. Pressing C shrinks the object to
 * half height over 0.5 s with iTween. Releasing C restores the full scale in 0.1 s and moves the
 * object up by bumpAmt.
 */
using UnityEngine;
using System.Collections;

public class crouchScript : MonoBehaviour {

	public float bumpAmt=2f;
	public float unCrouchSpeed=1f;

	public Vector3 originalScale;
	public Vector3 crouchScale;

	public Vector3 bumpPos;

	public bool isEnabled;

	public GameObject holdPos;

	// Use this for initialization
	void Start () {

		originalScale=new Vector3(gameObject.transform.localScale.x,gameObject.transform.localScale.y,gameObject.transform.localScale.z);
		// Only y is halved, so a scale of (1, 2, 1) crouches to (1, 1, 1).
		crouchScale=new Vector3(gameObject.transform.localScale.x,gameObject.transform.localScale.y/2,gameObject.transform.localScale.z);
	
	}

	void bumpPlayerUp(){
		
		gameObject.transform.position=new Vector3(gameObject.transform.position.x,gameObject.transform.position.y+bumpAmt,gameObject.transform.position.z);

	}
	
	// Update is called once per frame
	void Update () {

		if(isEnabled){

		if( Input.GetKeyDown(KeyCode.C) ){

			iTween.ScaleTo(gameObject,crouchScale,.5f);

			}
		
		if( Input.GetKeyUp(KeyCode.C) ){

				// The target is taken from the current position, so the bump lifts the object
				// bumpAmt above wherever it is on release, moving linearly over unCrouchSpeed
				// seconds.
				bumpPos=new Vector3(gameObject.transform.position.x,gameObject.transform.position.y+bumpAmt,gameObject.transform.position.z);
				Hashtable moveHash=new Hashtable();

				moveHash.Add("position",bumpPos);
				moveHash.Add("time",unCrouchSpeed);
				moveHash.Add("easetype","linear");

				iTween.MoveTo(gameObject,moveHash);

				iTween.ScaleTo(gameObject,originalScale,.1f);

		}


		}

	}
}
