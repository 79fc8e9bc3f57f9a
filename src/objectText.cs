/*
 * An empty component: its Start, Update and text methods do nothing.
 */
using UnityEngine;

public class objectText : MonoBehaviour {
	
	void Start(){
	}
	
	void pickUpText(){
	}
	
	void collectText(){
	}
	
	void Update(){
	}
}
