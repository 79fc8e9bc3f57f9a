/*
 * Shows lines of chat text in a wrapped text display, fades the chat box in, and fades it out
 * after the line's own on-screen time. showNextLine steps through lines in order, while forceLine
 * shows any index without moving currentLine. lines and onScreenLength are read at the same index,
 * so they must line up.
 */
using UnityEngine;
using System.Collections;

public class Cl_ChatManager : MonoBehaviour {

	public string[] lines;
	public float[] onScreenLength;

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
		hideOnCoolDown(currentLine);
		// The index moves on after the line is shown, so the next call shows the following entry.
		currentLine++;
	}

	public void forceLine(int line){
		updateLineText(lines[line]);
		displayChatBox();
		hideOnCoolDown(line);
	}

	void hideOnCoolDown(int line){
		// The int is passed through the string overload, which calls the coroutine form of
		// hideChatBoxCooldown.
		StartCoroutine("hideChatBoxCooldown",line);
	}

	void updateLineText(string a){
		// The raw line is kept in text while the wrapped copy goes to the TextMesh, which lets the
		// cooldown compare text directly with lines.
		displayText.text = a;
		displayText.updateWrappedString();

	}



	IEnumerator hideChatBoxCooldown(int line){
		// Hides the shown line after its own length, unless another line has replaced it meanwhile.
		yield return new WaitForSeconds(onScreenLength[line]);
		// Each shown line starts its own timer, so a line shown again before an earlier timer ends
		// can be hidden by that earlier timer.
		if(displayText.text == lines[line])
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
