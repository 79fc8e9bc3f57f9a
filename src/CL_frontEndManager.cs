using UnityEngine;

public class CL_frontEndManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	public void loadLevel(int a){

		Application.LoadLevel(a);


	}

	/// <summary>
	/// Loads the scene that follows the current one in build order.
	/// </summary>
	void startNewGame(){
		Application.LoadLevel(Application.loadedLevel + 1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
