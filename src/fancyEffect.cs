using UnityEngine;

public class fancyEffect : MonoBehaviour {


	
	public void turnOffFancy(){		
	
		// Deactivating the object also stops its Update calls.
		gameObject.SetActive(false);	
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
