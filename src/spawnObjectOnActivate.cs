/*
 * activate instantiates objectToSpawn at this position with the spawnRotated rotation.
 */
using UnityEngine;

public class spawnObjectOnActivate : MonoBehaviour {
	public GameObject objectToSpawn;
	public Quaternion spawnRotated;
	
	private void activate() {
	
		Instantiate(objectToSpawn, transform.position, spawnRotated);
	    
	}
}
