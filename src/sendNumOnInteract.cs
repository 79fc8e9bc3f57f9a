using UnityEngine;

/// <summary>
/// Keypad button that passes its digit to the lock panel.
/// </summary>
public class sendNumOnInteract : MonoBehaviour {

	public int numToSend;
	public Transform lockPanel;

	public void activate(){
		lockPanel.SendMessage ("sendNumber", numToSend, SendMessageOptions.DontRequireReceiver);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
