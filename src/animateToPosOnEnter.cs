/*
 * When a collider whose canTransferColour colour equals tagLookingFor enters, its motion and
 * gravity are stopped and it is tweened to lockPos over timeToAnim seconds. Gravity comes back
 * when that same object leaves.
 */
using UnityEngine;

public class animateToPosOnEnter : MonoBehaviour {
	public GameObject lockPos;
	public string tagLookingFor = string.Empty;
	public float timeToAnim = 1;
	
	public GameObject currentObj;
	
	private bool hasObject;
	
	public void OnTriggerEnter( Collider col ){
		
		if ( col.gameObject.GetComponent<canTransferColour>() && col.gameObject.GetComponent<canTransferColour>().colourToTransfer == tagLookingFor)
		{
			// Only the latest matching object is remembered. If another enters first, an earlier
			// one that then leaves keeps gravity off.
			this.currentObj = col.gameObject;

			currentObj.GetComponent<Rigidbody>().velocity = Vector3.zero;
			currentObj.GetComponent<Rigidbody>().useGravity = false;
			
			
			// Tween runs on the entering object, which stopAnim stops.
			iTween.MoveTo(currentObj,this.lockPos.transform.position,this.timeToAnim);
		}
	}
	
	public void OnTriggerExit( Collider col ){
		
		if (col.gameObject == currentObj)
		{
			col.gameObject.GetComponent<Rigidbody>().useGravity = true;
			this.hasObject = false;
		}
	}
	
	public void stopAnim(){
		if(currentObj){
			iTween.Stop(currentObj);
		}
	}
}
