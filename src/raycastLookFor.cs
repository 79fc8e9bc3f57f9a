using UnityEngine;

/// <summary>
/// Casts one ray along this transform's forward each frame and reports hits tagged with either tag
/// to the parent's rayFindManager.
/// </summary>
public class raycastLookFor : MonoBehaviour {
	//string to look for
	public string tagLookingFor;
	//alternative tag lookign for just in case
	public string tagLookingFor2;
	//did we find the object tagged?
	public bool tagFound;
	
	public rayFindManager rayFindManager;
	public GameObject objectFound;
	public float rayDistance = 5;
		public bool debug_drawline = true;

	// Use this for initialization
	void Start () {
		
		// Needs a parent that has a rayFindManager component.
		rayFindManager = transform.parent.GetComponent<rayFindManager>();
	}
	//passes the object on if the tag ha been found
	void foundThisObject (GameObject a) {
			rayFindManager.objectHasBeenFound(a);
		
	}
	public void setRayDistance (float a) {
		rayDistance = a;	
	}
	void fireRayAndLooK () {
		RaycastHit hit;
		
		// Only the first collider hit counts, so anything in front of a tagged object hides it.
		if (Physics.Raycast(transform.position ,transform.forward , out hit, rayDistance)) {
					
			if (hit.collider.tag == tagLookingFor || hit.collider.tag == tagLookingFor2) {
				tagFound = true;
				foundThisObject(hit.collider.gameObject);
			} else {
				// A miss only clears tagFound; the manager is cleared by its own 0.5 s timer, not
				// here.
				tagFound = false;
			}
			
			
		} else {
			tagFound = false;
			
		}
		if (debug_drawline) 
		Debug.DrawRay(transform.position ,transform.forward * rayDistance, Color.green);
	}
	void Update () {
		//continuously fire ray cast and look for tags
		fireRayAndLooK();
		
	}
}
