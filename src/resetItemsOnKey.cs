using UnityEngine;

/// <summary>
/// F5 calls resetItems, but the loop body is empty.
/// </summary>
public class resetItemsOnKey : MonoBehaviour {
	
	public GameObject[] itemsToReset;
	// Use this for initialization
	void Start () {
	

	}
	public void resetItems () {
		
		foreach(GameObject a in itemsToReset) {
		}
		
	}
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.F5)) {
			resetItems();
		}
	}
}
