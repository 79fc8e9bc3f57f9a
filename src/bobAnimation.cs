/*
 * Floats an object up by floatOffset and back, over and over, with a pingpong iTween loop in which
 * each leg takes timeToTravel seconds.
 */
using UnityEngine;

public class bobAnimation : MonoBehaviour {
	
	public bool autoStart = false;
	
	public float floatOffset = 0.2f;
	public float timeToTravel = 1f;
	
	
	// Use this for initialization
	public void Start () {
	
		if(autoStart)
		{
			bob();
		}
	}
	
	public void bob(){
		
		// The top of the bob is fixed from the position at the moment bob is called.
		Vector3 dest = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + floatOffset, transform.position.z);
		iTween.MoveTo(gameObject, iTween.Hash("position", dest, "time", timeToTravel, "easetype", iTween.EaseType.linear, "looptype", "pingpong"));
	}
}
