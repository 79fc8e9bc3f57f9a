using UnityEngine;

public class actionDescribe : MonoBehaviour {

	//change this string in inspector depending on which action we need to describe next to the player
	public string currentAction = string.Empty;
	
	public string defaultStateAction = "default";
	
	public string secondStateAction = "opened";

	// Use this for initialization
	void Start () {
		currentAction = this.defaultStateAction;
	}

	public void setDefault(){

		this.currentAction = this.defaultStateAction;
	}

	public void setStateActive(){
	
		this.currentAction = this.secondStateAction;
	}
}
