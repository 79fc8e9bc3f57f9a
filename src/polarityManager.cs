using UnityEngine;

/// <summary>
/// Holds the polarity as a bool, flipped on each press of E.
/// </summary>
public class polarityManager : MonoBehaviour {
	//set start to blue
	public bool isBlue = true;
	// Update is called once per frame
	void Update () {
	   if(Input.GetKeyDown(KeyCode.E)) {
			//change polarity
			if(isBlue) {
				isBlue = false;
			} else {
				isBlue = true;
			}
		}
	}
}
