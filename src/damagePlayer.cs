/*
 * On any collision this destroys itself, first dealing damage through the playerHitBox of any
 * Player-tagged object it hit.
 */
using UnityEngine;

public class damagePlayer : MonoBehaviour {

	public int damage;

	public GameObject playerManager;

	// Use this for initialization
	void Start () {
		playerManager=GameObject.Find("playerManager");
	}

	void OnCollisionEnter(Collision col){

		if(col.gameObject.tag=="Player"){
		// The Player must have a playerHitBox among its children.
		col.gameObject.GetComponentInChildren<playerHitBox>().takeDamage(damage);
		Destroy(gameObject);

		}

		Destroy(gameObject);

	}
}
