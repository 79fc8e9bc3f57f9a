using UnityEngine;
using System.Collections;

/// <summary>
/// Keypad that collects digits into a four-slot display and compares them with validCode once
/// arrayCap + 1 digits are in.
/// </summary>
public class numberLockPanel : MonoBehaviour {

	public int arrayCap = 3;

	public string[] displayNo;
	public string[] initString;

	public TextMesh displayText;

	public int arrayCount;

	public string validCode = "1234";

	public bool isOpen;

	public bool acceptingNums = true;

	public Transform target;

	public string messageToSendOnUnlock = "";

	// Use this for initialization''
	void Start () {
		setInitString();
		updateDisplayText();
	
	}

	void updateDisplayText(){
		// Always reads four slots, so displayNo must hold at least four entries whatever arrayCap
		// is.
		displayText.text = (displayNo[0] + displayNo[1] + displayNo[2] + displayNo[3]);
	}
	
	public void sendNumber(int a){
		if (acceptingNums == true){
			// With arrayCap 3 this allows slots 0 to 3, so four digits are taken per attempt.
			if (arrayCount <= arrayCap){
				if (isOpen == false){
					displayNo[arrayCount] = a.ToString();
					arrayCount += 1;
					updateDisplayText();
				}
			}

			// Checked after storing, so the digit that fills the last slot is shown before
			// validation starts.
			if (arrayCount == arrayCap + 1){
				checkIfValid();
			}
		}

	}

	void checkIfValid(){
		// Input stays blocked until resetString runs, after 1.5 seconds on a miss or on resetLock.
		acceptingNums = false;
		// Compares all four slots, so an unfilled slot keeps its starting text in the comparison.
		string a = (displayNo[0] + displayNo[1] + displayNo[2] + displayNo[3]);
		Debug.Log(a);
		if (a == validCode){
			StartCoroutine("setActive");
		} else {
			// The wrong code stays visible for 1.5 seconds before the display reverts.
			Invoke("resetString", 1.5f);
			arrayCount = 0;
		}
	}

	// success!!!!

	IEnumerator setActive(){
		yield return new WaitForSeconds (0.75f);
		isOpen = true;
		// Requires an active component on this object, otherwise this throws after the delay.
		gameObject.GetComponent<active>().isActive = true;
		displayText.text = "OPEN";
		target.SendMessage(messageToSendOnUnlock, SendMessageOptions.DontRequireReceiver);
	}

	void resetString(){
		displayNo[0] = initString[0];
		displayNo[1] = initString[1];
		displayNo[2] = initString[2];
		displayNo[3] = initString[3];
		updateDisplayText();
		acceptingNums = true;
	}

	/// <summary>
	/// Captures the starting display so resets restore it; must run before any digit is stored.
	/// </summary>
	void setInitString(){
		initString[0] = displayNo[0];
		initString[1] = displayNo[1];
		initString[2] = displayNo[2];
		initString[3] = displayNo[3];
	}

	public void resetLock(){
		isOpen = false;
		gameObject.GetComponent<active>().isActive = false;
		arrayCount = 0;
		resetString();
	}

	// Update is called once per frame
	void Update () {
	
	}

	
}
