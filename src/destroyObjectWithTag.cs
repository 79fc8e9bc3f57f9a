/*
 * Destroys objects entering the trigger: all of them when destroyAll is set, otherwise only those
 * whose tag equals tagLookingFor.
 */
using UnityEngine;

public class destroyObjectWithTag : MonoBehaviour {

	public bool destroyAll;
	public string tagLookingFor=string.Empty;

	void OnTriggerEnter(Collider col){

		if(destroyAll){

			Destroy(col.gameObject);

		} else {

		if(col.gameObject.tag==tagLookingFor){
			Destroy(col.gameObject);
		}

		}

	}
}
