/*
 * At start, turns off collision between this collider and each direct child of the object named
 * allCubes.
 */
using UnityEngine;

public class safetyPlatform : MonoBehaviour {

	public Transform cubes;

	void Start () {
		cubes = GameObject.Find("allCubes").transform;
		foreach(Transform child in cubes) {
			
			Physics.IgnoreCollision(child.gameObject.collider, collider,true);
		}
	}
}
