using UnityEngine;

/// <summary>
/// Triggering sends "activate" to each Transform in targets.
/// </summary>
public class interactSendActivate : canInteract {
	public Transform[] targets;

	public override void Trigger () {
		foreach(Transform target in targets){
			target.SendMessage("activate");
		}
	}
}
