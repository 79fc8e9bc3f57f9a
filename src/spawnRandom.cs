/*
 * Every interval seconds, clones a random entry of objectList at this transform and pushes its
 * rigidbody forward by forceToApply. Once spawn starts the loop, it repeats without end.
 */
using UnityEngine;
using System.Collections;

public class spawnRandom : MonoBehaviour {

	public GameObject[] objectList;
	public bool spawnOnStart;
	public int noOfObjects;
	//time between spawns
	public float interval = 3;
	
	public float forceToApply = 20.0f;
	
	public void Start () {
		if(spawnOnStart) {
			spawn ();
		}
		// countObjects runs after spawn, but the coroutine waits interval before its first clone,
		// so noOfObjects is set by then.
		countObjects();
	}
	private void countObjects () {
		noOfObjects = 0;
		
		foreach (GameObject a in objectList) {
			
			noOfObjects= noOfObjects +1;
		}
	}
	
	public void spawn () {
		
		StartCoroutine("beginSpawning");
	}
	
	IEnumerator beginSpawning () {
		
		while(true) {
			yield return new WaitForSeconds (interval);
		
			// The integer Random.Range excludes its upper bound, so with 3 objects the index is 0,
			// 1 or 2.
			var newClone = Instantiate(objectList[Random.Range(0,noOfObjects)], transform.position, transform.rotation) as GameObject;
			
			newClone.rigidbody.AddForce(transform.forward * forceToApply);
		}
		
	}
	
}
