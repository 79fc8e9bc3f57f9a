/*
 * Holds inspector-set response strings for each approach and level, with no behaviour of its own.
 */
using UnityEngine;

public class playerReponses : MonoBehaviour {
	public string approachResponseA, approachResponseB, approachResponseC;
	public string Level1A1, Level1A2, Level1A3, Level1B1, Level1B2, Level1B3, Level1C1, Level1C2, Level1C3;
	public string Level2A1, Level2A2, Level2A3, Level2B1, Level2B2, Level2B3, Level2C1, Level2C2, Level2C3;
}
