/*
 * Tracks the player's hit points. Each hit while alive subtracts damage and briefly flashes the
 * deathScreenBG fader in and out. Once HP reaches zero or below, the player is marked dead and, a
 * second later, the backdrop fades in and deathMessage is shown.
 */
using UnityEngine;
using System.Collections;

public class healthManager : MonoBehaviour {
	
	public int HP = 5;
	public bool isAlive = true;
	public GameObject deathScreenBG;
	public GameObject deathScreenText;
	public string deathMessage = "YOU ARE DEAD";
	public Camera mainCamera;
	
	public void Start(){
		mainCamera = Camera.main;
	}
	
	public void wasHitFor (int damage){
		if(isAlive){
			HP -= damage;
			StartCoroutine("showHitScreen");
			checkPlayerHealth();
		}
	}
	
	void checkPlayerHealth(){
		if(HP <= 0){
			deathScreenBG.GetComponent<fadeInAndOutOnCommand>().fadeIn();
			StartCoroutine("die");
		}
	}
	
	IEnumerator die(){
			// Clearing isAlive at once makes wasHitFor ignore further hits during the one-second
			// wait.
			isAlive = false;
			yield return new WaitForSeconds(1f);
			showDeathScreen();
	}
	
	IEnumerator showHitScreen(){
			deathScreenBG.GetComponent<fadeInAndOutOnCommand>().fadeIn();
			yield return new WaitForSeconds(0.1f);
			deathScreenBG.GetComponent<fadeInAndOutOnCommand>().fadeOut();
	}
	
	void showDeathScreen(){
		deathScreenBG.GetComponent<fadeInAndOutOnCommand>().fadeIn();
		deathScreenText.guiText.text = deathMessage;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
