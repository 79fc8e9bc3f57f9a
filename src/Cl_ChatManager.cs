using UnityEngine;
using System.Collections;

public class Cl_ChatManager : MonoBehaviour {

	public string[] lines;
	public float[] onScreenLength;

	/// <summary>
	/// lines and onScreenLength are parallel arrays: line i stays on screen for onScreenLength[i]
	/// seconds.
	/// </summary>
	public int numLines;
	public int currentLine;

	public Transform chatParent;

	public CL_wordWrap displayText;

	public bool newLine;

	// Use this for initialization
	void Start () {
	
	}

	public void showNextLine()
	{
		updateLineText(lines[currentLine]);
		displayChatBox();
		hideOnCoolDown();
		currentLine++;
	}

	public void forceLine(int line){
		updateLineText(lines[line]);
		displayChatBox();
		hideOnCoolDown();
	}

	void hideOnCoolDown(){
		StartCoroutine("hideChatBoxCooldown",lines[currentLine]);
	}

	void updateLineText(string a){
		displayText.text = a;

	}



	IEnumerator hideChatBoxCooldown(string a){
		// This is read before the first yield, so it is the length of the line at currentLine when
		// hideOnCoolDown ran.
		float currentLineLength = onScreenLength[currentLine];
		yield return new WaitForSeconds(currentLineLength);
		if(lines[currentLine] == a)
		{
		hideChatBoxCooldown();
		}
	}


	void hideChatBoxCooldown(){
		chatParent.BroadcastMessage("fadeOutInstant",SendMessageOptions.DontRequireReceiver);
	}

	void displayChatBox()
	{
		chatParent.BroadcastMessage("fadeInInstant",SendMessageOptions.DontRequireReceiver);
	}

	void hideChatBox(){
		chatParent.BroadcastMessage("fadeOutInstant",SendMessageOptions.DontRequireReceiver);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
