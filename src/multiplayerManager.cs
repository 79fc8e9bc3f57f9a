using UnityEngine;

public class multiplayerManager : MonoBehaviour {

GameObject p1Camera;
GameObject p2Camera;

	// Use this for initialization
	void Start () {
	
		initSplitScreen();
		
		// GetInt returns 0 if controllerMode was never saved.
		Debug.Log(PlayerPrefs.GetInt("controllerMode").ToString());
	}
	
private void initSplitScreen(){

}
	
	// Update is called once per frame
	void Update () {
	
	}
}
