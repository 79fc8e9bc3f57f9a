/*
 * Fires bullet clones from this transform with a forward force, at most one every waitBetweenShots
 * seconds. It fires while AlwaysShoot is set or whenever shoot is called.
 */
using UnityEngine;
using System.Collections;

public class shooter : MonoBehaviour {
	
	public GameObject bullet;
	public float fireForce;
	public bool AlwaysShoot;
	public float waitBetweenShots = 1.0f;
	private bool canShoot = true;
	
	void Update () {
		if(AlwaysShoot) {
			shoot();
		}
	}
	
	public void shoot () {
		if(canShoot) {
			
			StartCoroutine("shootBullet");
		}
	}
	
	IEnumerator shootBullet () {
		// canShoot is cleared before the wait, so calls from Update during the cooldown start no
		// new coroutine.
		canShoot = false;
		var newBullet = Instantiate(bullet, transform.position, transform.rotation) as GameObject;
		
		if(newBullet.GetComponent<Rigidbody>()) {
			newBullet.GetComponent<Rigidbody>().AddForce(transform.forward * fireForce);
		}
		
		yield return new WaitForSeconds(waitBetweenShots);
		
		canShoot = true;
		
	}
	
}
