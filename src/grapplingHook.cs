using UnityEngine;

/// <summary>
/// Moves the player to this object's position over 3 seconds while P is held.
/// </summary>
public class grapplingHook : MonoBehaviour {
	public GameObject player;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKey(KeyCode.P)){
			iTween.MoveTo(player, transform.position, 3f);
		}
		
	}
}
