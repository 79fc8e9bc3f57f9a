using UnityEngine;

public class enemyBehaviour : followWaypoints {

	public bool alwaysOn;

	public GameObject targetForActive;

	public override void checkStatus(){


		// When alwaysOn is not set, targetForActive must be assigned; without an active component,
		// nothing in this method runs.
		if(alwaysOn||targetForActive.GetComponent<active>()){

			if(alwaysOn||targetForActive.GetComponent<active>().isActive){


				standard();

				gameObject.rigidbody.useGravity=false;
			// An all-zero quaternion is used here rather than Quaternion.identity.
			gameObject.transform.rotation=new Quaternion(0,0,0,0);

		} else {

			gameObject.rigidbody.useGravity=true;

		}
	}
	}


	}
