/*
 * When the Player enters the trigger, broadcasts "detatch" to the object tagged "_root" and its
 * children, then loads the scene whose index follows the current one.
 */
using UnityEngine;

public class loadLevelOnTrigger : MonoBehaviour {
	public Transform root;
	public string levelToLoad;
	public void Start(){

		root = GameObject.FindGameObjectWithTag("_root").transform;
	}
	
	public void detatchAll(){
		root.BroadcastMessage("detatch", SendMessageOptions.DontRequireReceiver);
	}


	public void OnTriggerEnter(Collider col){
		if(col.gameObject.tag == "Player"){
			detatchAll();
			Application.LoadLevel(Application.loadedLevel+1);
		}
	}
}
