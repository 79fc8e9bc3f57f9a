/*
 * Destroys any entering object whose canColour component reports killColour, which is red by
 * default.
 */
using UnityEngine;

public class deathLaser : MonoBehaviour {

	public string killColour="red";

	void OnTriggerEnter(Collider col){

		if(col.gameObject.GetComponent<canColour>()){

			if(col.gameObject.GetComponent<canColour>().currentColourString==killColour){

				Destroy(col.gameObject);

			}

		}

	}


}
