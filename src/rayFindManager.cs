using UnityEngine;
using System.Collections;

/// <summary>
/// Passes what the child rays see on to turretFire, and clears the sighting every half second.
/// </summary>
public class rayFindManager : MonoBehaviour {

	public GameObject objectFound;
	public bool objectIsSeen;
	public turretFire turretFire;
	// Use this for initialization
	void Start () {
		//periodically set false, if no signal recieved, the turret will reset
		StartCoroutine("setFoundFalse");
	}

	/// <summary>
	/// Runs for the object's lifetime; if no ray reports a hit within 0.5 s, the turret is told
	/// nothing was found.
	/// </summary>
	IEnumerator setFoundFalse () {
		while(true) {
			yield return new WaitForSeconds (0.5f);
			objectIsSeen = false;
			turretFire.noObjectFound();
		}
	}
	
	//get a ref to the object sent
	public void objectHasBeenFound (GameObject a) {
		
		objectFound = a;
		objectIsSeen = true;
		//pass to turret
		turretFire.foundObject(a);
	}
}
