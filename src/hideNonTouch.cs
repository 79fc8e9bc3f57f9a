/*
 * An empty component: Start and Update do nothing.
 */
using UnityEngine;

public class hideNonTouch : MonoBehaviour {

	void Start () {
	
	}

	void Update () {
	
	}
}
