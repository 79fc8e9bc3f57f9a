/*
 * On activate, resets every pickUp-tagged object that has canBeReset. It then plays the
 * animateToTargetTween forward and, after moveSpeed seconds, plays it in reverse.
 */
using UnityEngine;

public class resetButton : MonoBehaviour {
	public GameObject[] resetObjects;
	// Use this for initialization
	public void Start () {
		
		// The pickUp list is gathered once here, so objects tagged later are not reset.
		resetObjects = GameObject.FindGameObjectsWithTag("pickUp");
	}
	// player standing on button
	public void activate () {
		  resetAllItems();
		  GetComponent<animateToTargetTween>().animateToTheTarget  ();
		  Invoke("nowReverse", GetComponent<animateToTargetTween>().moveSpeed);
	}
	public void nowReverse () {
		
		 GetComponent<animateToTargetTween>().animateReverse();
	}
	public void resetAllItems () {
		
		foreach(GameObject a in resetObjects) {
			
			if(a.GetComponent<canBeReset>()) {
				
				a.GetComponent<canBeReset>().resetPosition();
			}
		}
	}
}
