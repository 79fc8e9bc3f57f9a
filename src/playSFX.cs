/*
 * Plays sfxToPlay at this transform on Start when requireLock is off. Otherwise it plays on a
 * lockActive message, and lockInactive stops it, then replays it if playOnDeactivate is set.
 */
using UnityEngine;

public class playSFX : MonoBehaviour {

	public string sfxToPlay = "";

	public bool requireLock = true;

	public float Volume = 1f;

	public bool playOnDeactivate;



	// Use this for initialization
	void Start () {

		if (requireLock == false){
			AudioController.Play (sfxToPlay, transform, Volume, 0, 0);
		}
	
	}

	void lockActive(){
		AudioController.Play (sfxToPlay, transform, Volume, 0, 0);
	}

	void lockInactive(){
		AudioController.Stop(sfxToPlay);
		if (playOnDeactivate == true){
			AudioController.Play (sfxToPlay, transform, Volume, 0, 0);}
	}
	

	// Update is called once per frame
	void Update () {
	
	}
}
