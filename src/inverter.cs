using UnityEngine;

/// <summary>
/// Entering this object's trigger runs an empty handler and has no effect.
/// </summary>
public class inverter : MonoBehaviour {
	
	void OnTriggerEnter(Collider col){
	}
	
}
