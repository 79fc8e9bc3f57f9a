/*
 * Holds turret flags and a bullet prefab; shootAtP2 schedules fireBulletAtPlayer2 by name after
 * shootInterval seconds when shouldShootAtP2 is set.
 */
using UnityEngine;

public class cl_turretFire : MonoBehaviour {
	public bool isShooting;

	public bool shouldShootAtP1;
	public bool shouldShootAtP2;
	
	public bool shootingAtPlayer1;
	public bool shootingAtPlayer2;
	
	public GameObject bullet;
	public float shootInterval = 1f;
		
	// Use this for initialization
	void Start () {
			
	}
	
	//turret methods
	private void shootAtP2(){


		if(shouldShootAtP2){
		Invoke("fireBulletAtPlayer2",shootInterval);
		}
	}
}
