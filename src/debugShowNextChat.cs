using UnityEngine;

public class debugShowNextChat : MonoBehaviour {

	public Cl_ChatManager chatManager;
	// Use this for initialization
	void Start () {
		chatManager = GameObject.FindGameObjectWithTag("chatManager").GetComponent<Cl_ChatManager>();
	}
	
	/// <summary>
	/// Any collider entering advances the chat by one line; there is no tag check.
	/// </summary>
	void OnTriggerEnter(){
		chatManager.showNextLine();
	}
	// Update is called once per frame
	void Update () {
	
	}
}
