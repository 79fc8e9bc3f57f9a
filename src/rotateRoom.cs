/*
 * Turns this room 90 degrees about z with iTween, driven by the P and O keys or by goForward and
 * goBack. Starting a turn clears canRotate. iTween's onComplete then calls lockRotation, which
 * snaps eulerAngles to targetRotation, plays the stop sound and restores canRotate. Each turn also
 * sets the Player's CL_FPSController to zero gravity for three seconds.
 */
using UnityEngine;
using System.Collections;

public class rotateRoom : MonoBehaviour {

	public float moveSpeed = 5.0f;
	public Vector3 targetRotation;
	public Vector3 currentRotation;
	/// <summary>
	/// One hashtable serves every turn: speed, easing and onComplete stay as set in
	/// createHashTables, and only rotation changes.
	/// </summary>
	Hashtable ht = new Hashtable();
	public bool canRotate = true;
	private CL_FPSController FPScontroller;
	private float amtToRotate = 90;
	public float volume = 0.5f;
	void Start () {
		FPScontroller = GameObject.FindGameObjectWithTag("Player").GetComponent<CL_FPSController>();
		createHashTables();
	}
	public void createHashTables () {
		
		// rotateForward and rotateReverse replace this rotation entry before any RotateTo, so its
		// value never drives a turn.
		ht.Add("rotation", new Vector3(0f, 0f, transform.rotation.z + 90f));
		ht.Add("speed", moveSpeed);
		ht.Add("easetype", iTween.EaseType.linear);
		ht.Add ("onComplete" , "lockRotation");
		
	}
	public void playSound () {
		
		AudioController.Play("LargePlatformMove", transform, volume, 0,0);
	}
	public void playStop() {
		AudioController.Stop("LargePlatformMove");
		AudioController.Play("LargePlatformStop",transform, volume, 0, 0);
	}
	public void lockRotation () {
		playStop();
		transform.eulerAngles = targetRotation;
		canRotate = true;
	}
	public void rotateReverse () {
		
		targetRotation = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z - amtToRotate);
		// Hashtable.Add throws on an existing key, so the old rotation is removed first.
		ht.Remove("rotation");
		ht.Add("rotation", targetRotation);
		iTween.RotateTo (gameObject,ht);
		playSound();
	}
	public void rotateForward () {
		
		
		// For example, from z = 90 the target becomes z = 180.
		targetRotation = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z + amtToRotate);
		ht.Remove("rotation");
		ht.Add("rotation", targetRotation);
		iTween.RotateTo (gameObject,ht);
		playSound();
	}
	public void setPlayerZeroGrav () {
		
		FPScontroller.setZeroGravity();
	}
	public void setPlayerInitGrav () {
		
		FPScontroller.setInitGravity();
	}
	public void lockPlayer () {
		setPlayerZeroGrav();
		
		Invoke("setPlayerInitGrav",3);
	}
	public void goForward () {
		
		if(canRotate) {
			canRotate = false;
			lockPlayer();
			rotateForward();
		}
		
	}
	public void goBack () {
	    if(canRotate) {
			canRotate = false;
			lockPlayer();
			rotateReverse();
		}
	}
	public void Update () {
		if(Input.GetKeyDown(KeyCode.P)) {
			goForward();
		}
		if(Input.GetKeyDown(KeyCode.O)) {
			goBack();
		}
	}
	
}
