/*
 * Watches another object's active component every frame and calls Trigger once when it becomes
 * active and UnTrigger once when it stops being active. Subclasses override these two hooks.
 */
using UnityEngine;

public class colourTrigger : MonoBehaviour {

	public GameObject triggerObject;

	public string messageToSendOnTrigger=string.Empty;
	public string messageToSendOnUnTrigger=string.Empty;

	public bool hasTriggered;

	public GameObject objectToSendMessage;

	public void checkObjectState(){
		if(triggerObject&&triggerObject.GetComponent<active>()){
			// hasTriggered makes each hook fire only when the state changes, not on every frame.
			if(triggerObject.GetComponent<active>().isActive&&!hasTriggered){
				hasTriggered=true;
				Trigger();
			}
			if(!triggerObject.GetComponent<active>().isActive&&hasTriggered){
				hasTriggered=false;
				UnTrigger();
			}

		}
	}

	public virtual void UnTrigger(){}
	public virtual void Trigger(){}

	public void Update(){
		checkObjectState();
	}

}
