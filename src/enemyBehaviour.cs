/*
 * Runs the inherited waypoint step standard() with gravity off and rotation reset while alwaysOn
 * is set or targetForActive is active; otherwise it turns gravity back on.
 */
using UnityEngine;

public class enemyBehaviour : followWaypoints {

	public bool alwaysOn;

	public GameObject targetForActive;

	public override void checkStatus(){


		// alwaysOn short-circuits both tests, so targetForActive may be unset then. Without
		// alwaysOn, targetForActive is required, and if it has no active component nothing
		// changes.
		if(alwaysOn||targetForActive.GetComponent<active>()){

			if(alwaysOn||targetForActive.GetComponent<active>().isActive){


				standard();

				gameObject.rigidbody.useGravity=false;
			gameObject.transform.rotation=Quaternion.identity;

		} else {

			gameObject.rigidbody.useGravity=true;

		}
	}
	}


	}
