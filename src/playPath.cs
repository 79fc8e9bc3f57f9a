/*
 * Moves this object along a named iTween path at linear speed, optionally facing along it. With
 * respawnAndRepeat, it returns to its start pose every timeToTravel seconds and runs the path
 * again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class playPath : MonoBehaviour {
	
	public bool startOnAwake;
	public bool respawnAndRepeat;
	public bool orientToPath;
	public float timeToTravel = 20f;
	private Vector3 originPosition;
	private Quaternion originRotation;
	public string pathSearchingFor = string.Empty;
	
	private void Start(){
		// Captured before the first run so each repeat restarts from the scene pose.
		originPosition = gameObject.transform.position;
		originRotation = gameObject.transform.rotation;
		if(startOnAwake == true){
			startAnim();
		}
		if(respawnAndRepeat == true){
			StartCoroutine("respawn");
		}
	}
	
	
	public void startAnim(){	
		if(orientToPath == true){
			iTween.MoveTo(gameObject,iTween.Hash("path", iTweenPath.GetPath(pathSearchingFor), "time", timeToTravel, "easetype", "linear", "orientToPath", true, "lookTime", 0));
		}else{
			iTween.MoveTo(gameObject,iTween.Hash("path", iTweenPath.GetPath(pathSearchingFor), "time", timeToTravel, "easetype", "linear"));
		}
	}
	
	public IEnumerator respawn(){
		while(true){
			// Waiting exactly timeToTravel lines each restart up with the end of the previous run;
			// for example, a 20 s travel restarts at 20, 40 and 60 s.
			yield return new WaitForSeconds(timeToTravel);
			gameObject.transform.position = originPosition;
			gameObject.transform.rotation = originRotation;
			startAnim();
		}
	}
}
