/*
 * Shows whatToSay through the playerTextManager while a collider with the chosen tag is inside
 * this trigger, and clears that manager's buffer when the collider leaves.
 */
using UnityEngine;

public class talkOnTrigger : MonoBehaviour {
	
	public string tagLookingFor;
	public string whatToSay;
	public float howLongToSayIt;
	public GameObject pTextManager;

    void Start() {
        // Overwrites any value set in the Inspector, so the scene needs an object tagged
        // pTextManager that carries a playerTextManager.
        pTextManager = GameObject.FindGameObjectWithTag("pTextManager");
    }

	void OnTriggerEnter(Collider col) {
        if (col.gameObject.tag == tagLookingFor)
        {
			pTextManager.GetComponent<playerTextManager>().showText(whatToSay);
        }
    }
	
	void OnTriggerStay(Collider col) {
        if (col.gameObject.tag == tagLookingFor)
        {
            // Runs again on every physics step while inside, so the same text is sent repeatedly.
            pTextManager.GetComponent<playerTextManager>().showText(whatToSay);
        }
    }
	
	void OnTriggerExit(Collider col) {
        if (col.gameObject.tag == tagLookingFor)
        {
            pTextManager.GetComponent<playerTextManager>().clearBuffer();
        }
	}
}
