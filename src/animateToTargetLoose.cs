/*
 * Tweens the object linearly to target's position, or back to the start position recorded in
 * Start. Each move takes moveSpeed seconds, and no completion callback is registered.
 */
using UnityEngine;
using System.Collections;

public class animateToTargetLoose : MonoBehaviour {
public GameObject target;
private GameObject origin;
public float moveSpeed = 1;
public bool debugAnimateOnStart;
	
	
	// Use this for initialization
	public void Start () {
	
	if (this.debugAnimateOnStart){
	this.animateToTheTarget();
	}
	
	this.origin = new GameObject("origin");
		this.origin.transform.position = this.transform.position;
	}
	
	public void animateToTheTarget(){
			Hashtable ht = new Hashtable();
			ht.Add("position", target.transform.position);
			// moveSpeed is the duration in seconds, so longer distances are covered faster.
			ht.Add("time", moveSpeed);
			ht.Add("easetype", "linear");
			iTween.MoveTo(this.gameObject, ht);
	}
	
	public void animateReverse(){
			Hashtable ht = new Hashtable();
			ht.Add("position", origin.transform.position);
			ht.Add("time", moveSpeed);
			ht.Add("easetype", "linear");
			iTween.MoveTo(this.gameObject, ht);
	}
}
