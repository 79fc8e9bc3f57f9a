using UnityEngine;

/// <summary>
/// Base class for interactables. Subclasses override init, which runs at Start, and Trigger, which
/// activate calls.
/// </summary>
public class canInteract : MonoBehaviour {
	
	
	
	// Use this for initialization
	void Start () {	
		init();
	}	
	
	// Update is called once per frame
	void Update () {		
	}	
	
	public void activate() {		
		Trigger();	
	}	
	
	public virtual void Trigger() {
	}
	
	public virtual void init() {
	}	
}
