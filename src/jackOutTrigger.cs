using UnityEngine;

public class jackOutTrigger : MonoBehaviour {
	
	public m_gameManager gameManager;
	public bool hasTriggered = false;
	
	
	
	// Use this for initialization
	void Start () {
		// Throws if no object tagged gameManager exists or it lacks m_gameManager.
		gameManager = GameObject.FindGameObjectWithTag("gameManager").GetComponent<m_gameManager>();
	}
	
	void OnTriggerEnter(Collider col){
		
		// hasTriggered keeps later player entries from counting again; nothing here clears it.
		if(col.tag == "Player" && !hasTriggered){
			hasTriggered = true;
		}
	}
	
	void loadNextLevel(){
		
	}
	
	void updateResultsManager(){
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
