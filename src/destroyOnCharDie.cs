/*
 * Destroys its object when it receives the iAmDead message.
 */
using UnityEngine;

public class destroyOnCharDie : MonoBehaviour {

	void iAmDead(){
		Destroy(gameObject);
	}
}
