/*
 * Lets a rigidbody ride a moving platform by parenting it to the platform's platformNull while an
 * animateToTarget on that platform reports isMoving.
 */
using UnityEngine;

public class canMoveOnPlatform : MonoBehaviour {
	
	void OnCollisionEnter (Collision col) {
		
		if(col.gameObject.GetComponent<animateToTarget>())
		{
			if(col.gameObject.GetComponent<animateToTarget>().isMoving)
			{
				if(col.gameObject.GetComponent<movingPlatform>() && col.gameObject.GetComponent<movingPlatform>().platformNull)
				{
					gameObject.transform.parent = col.gameObject.GetComponent<movingPlatform>().platformNull.transform;
				}
			}
		}
	}
	
	void OnCollisionStay (Collision col) {
		
		if(col.gameObject.GetComponent<animateToTarget>())
		{
			if(col.gameObject.GetComponent<animateToTarget>().isMoving)
			{
				if(col.gameObject.GetComponent<movingPlatform>() && col.gameObject.GetComponent<movingPlatform>().platformNull)
				{
					gameObject.transform.parent = col.gameObject.GetComponent<movingPlatform>().platformNull.transform;
				}
				
				// Each contact frame on a moving platform keeps 80% of the velocity, so 10 becomes
				// 8, then 6.4.
				float desiredFactor = 80.0f/100.0f;
				
				gameObject.GetComponent<Rigidbody>().velocity = new Vector3(gameObject.GetComponent<Rigidbody>().velocity.x * desiredFactor, 
																			gameObject.GetComponent<Rigidbody>().velocity.y * desiredFactor, 
																			gameObject.GetComponent<Rigidbody>().velocity.z * desiredFactor);
			}
		}	
		 
	}
	
	void OnCollisionExit(Collision col){
		// Parenting does not check tags, but leaving only unparents when the other object is
		// tagged platform.
		if(col.gameObject.tag == "platform")
		{
			gameObject.transform.parent = null;
		}
	}
}
