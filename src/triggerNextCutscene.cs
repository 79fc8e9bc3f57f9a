/*
 * The first time a Player-tagged collider enters, advances the tagged chat manager to its next
 * line, or to lineToForce when forceLine is set. hasTriggered blocks later entries.
 */
using UnityEngine;

public class triggerNextCutscene : MonoBehaviour {

	public Cl_ChatManager chatManager;
	public bool forceLine;
	public int lineToForce;
	public bool hasTriggered;

	// Use this for initialization
	void Start () {
		chatManager = GameObject.FindGameObjectWithTag("chatManager").GetComponent<Cl_ChatManager>();
	}
	
	public void OnTriggerEnter(Collider col){
		if (hasTriggered == false && col.gameObject.tag == "Player"){
			if (forceLine == true){
				chatManager.forceLine(lineToForce);
			} else {
				chatManager.showNextLine();
			}
			hasTriggered = true;
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
