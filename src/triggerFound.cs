/*
 * Reports any collider tagged with either tag to the parent's rayFindManager, on entry and again
 * on every physics step while it stays inside, so one object is reported many times.
 */
using UnityEngine;

public class triggerFound : MonoBehaviour {

	public string tagLookingFor;
	public string tagLookingFor2;

	public rayFindManager rayFindManager;

	void Start(){
		rayFindManager = transform.parent.GetComponent<rayFindManager>();
	}
	
	void foundThisObject(GameObject a){
		rayFindManager.objectHasBeenFound(a);
	}

	public void OnTriggerEnter(Collider col){
		if (col.tag == tagLookingFor){
			foundThisObject(col.gameObject);
		} else if(col.tag == tagLookingFor2){
			foundThisObject(col.gameObject);
		}
	}

	public void OnTriggerStay(Collider col){
		if (col.tag == tagLookingFor){
			foundThisObject(col.gameObject);
		} else if(col.tag == tagLookingFor2){
			foundThisObject(col.gameObject);
		}
	}
}
