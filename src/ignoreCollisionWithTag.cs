/*
 * Two seconds after Start, makes physics ignore collisions between this object's collider and the
 * object found with tagLookingFor.
 */
using UnityEngine;

public class ignoreCollisionWithTag : MonoBehaviour {
	public string tagLookingFor = string.Empty;
	GameObject objectIgnoring;

	void Start () {
		Invoke("ignoreCollision", 2f);
	}
	
	void ignoreCollision () {
		objectIgnoring = GameObject.FindGameObjectWithTag(tagLookingFor);
		if(objectIgnoring.collider){
			Physics.IgnoreCollision(this.collider, objectIgnoring.collider);
		}
	}
}
