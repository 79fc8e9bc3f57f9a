using UnityEngine;

public class CL_EndOfLevel : MonoBehaviour {
	//D: handles if player has hit the end of level
	
	public CL_HUDManager HUDManager;
	
	public m_gameManager gameManager;
	
	public bool triggered;
	
	public bool debugForceEnd;
	 
	public bool lockP1;
	public bool lockP2;
	
	public bool isP2entrance; // is this the trigger for P2
	
	public GameObject Player1;
	public GameObject Player2;
	
	void levelEndedP1()
	{
		gameManager.enteredExitTriggerP1();
	}
	
	void levelEndedP2()
	{
		gameManager.enteredExitTriggerP2();
	}
    
    void OnTriggerEnter(Collider col)
	{
		// Each trigger reacts only to its own player: tag Player when isP2entrance is false, tag
		// Player2 when it is true.
		if (col.gameObject.tag == "Player" && !isP2entrance)
		{
			Player1 = col.gameObject;
			levelEndedP1();
		}
		if (col.gameObject.tag == "Player2" && isP2entrance)
		{
			Player2 = col.gameObject;
			levelEndedP2();
		}
	}
	
	// Use this for initialization
	void Start () 
	{
		// Objects tagged HUDManager and gameManager must exist; these checks only cover a missing
		// component.
		if (GameObject.FindGameObjectWithTag("HUDManager").GetComponent<CL_HUDManager>())
		{
			HUDManager = GameObject.FindGameObjectWithTag("HUDManager").GetComponent<CL_HUDManager>();
		}
		
		if (GameObject.FindGameObjectWithTag("gameManager").GetComponent<m_gameManager>())
		{
			gameManager = GameObject.FindGameObjectWithTag("gameManager").GetComponent<m_gameManager>();
		}
	}
	
	void freezePlayer (GameObject Player) {
		/// tell the player to freeze and move it onto this trigger
		Player.SendMessage("freezePlayer", SendMessageOptions.DontRequireReceiver );
		Player.transform.position = transform.position;
	}
	
	
	// Update is called once per frame
	void Update () 
	{
		// triggered makes the debug end fire only once.
		if (debugForceEnd && !triggered)
		{
			triggered = true;
			levelEndedP1();
		}

	}
}
