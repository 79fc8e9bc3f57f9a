/*
 * Clones objectToSpawn at this object's position, keeping the prefab's own rotation, then pushes
 * it along this object's forward axis. The prefab must carry a Rigidbody.
 */
using UnityEngine;

public class spawnWithForce : MonoBehaviour {

    public GameObject objectToSpawn;
    public float forceToAdd = 100.0F;

    public void spawn() {
        GameObject spawned = Instantiate(objectToSpawn, transform.position, objectToSpawn.transform.rotation) as GameObject;
        spawned.rigidbody.AddForce(transform.forward * forceToAdd);
    }

    void Update() {
       
       
    }
}
