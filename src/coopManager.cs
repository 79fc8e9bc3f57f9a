/*
 * Finds the player controllers by the Player and Player2 tags, then 0.2 seconds later sets their
 * input from the saved doubleControllers preference.
 */
using UnityEngine;

public class coopManager : MonoBehaviour {

	public CL_FPSController player1Controller;
	public CL_FPSController player2Controller;


	// Use this for initialization
	void Start () {
		findObjects();
		Invoke("setPlayers", 0.2f);
	}

	/// <summary>
	/// A stored 0, which is also what an unset key returns, makes player one the PC player and
	/// player two use controller one. A 1 gives each player its own controller, and any other value
	/// leaves both unchanged. Player two is skipped when absent.
	/// </summary>
	void setPlayers(){

		// if one player control
		if (PlayerPrefs.GetInt("doubleControllers") == 0){
			player1Controller.setPCPlayer();

			if (player2Controller){
			player2Controller.setPlayer1Controller();}
		}

		if (PlayerPrefs.GetInt("doubleControllers") == 1){
			player1Controller.setPlayer1Controller();	

			if (player2Controller){
				player2Controller.setPlayer2Controller();}

		}


	}


	void findObjects(){
		if (GameObject.FindGameObjectWithTag("Player")){
			player1Controller = GameObject.FindGameObjectWithTag("Player").GetComponent<CL_FPSController>();
		}
		if (GameObject.FindGameObjectWithTag("Player2")){
			player2Controller = GameObject.FindGameObjectWithTag("Player2").GetComponent<CL_FPSController>();
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
