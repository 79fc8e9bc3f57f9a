/*
 * Holds inspector data for the next level: its ID, glitch requirement and level-type flags.
 */
using UnityEngine;

public class nextLevelIDString : MonoBehaviour {

	public string nextLevelID;
	public int nextLevelGlitchReq;
	public bool isCoopLevel;
	public bool isExpansionLevel;

	void Update () {
	
	}
}
