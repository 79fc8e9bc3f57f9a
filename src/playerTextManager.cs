/*
 * Shows text over a GUITexture background. showTextForTime schedules clearBuffer, which hides
 * both, and showText cancels any pending clear.
 */
using UnityEngine;

public class playerTextManager : MonoBehaviour {
	public GameObject background, textBuffer;
	GUIText textMesh;
	GUITexture bgRenderer;
	
	/// <summary>
	/// textBuffer and background must carry GUIText and GUITexture components before any show call.
	/// </summary>
	public void Start(){
		textMesh = textBuffer.GetComponent<GUIText>();
		bgRenderer = background.GetComponent<GUITexture>();
	}
	

	public void showText(string text){
		// Cancels a pending clearBuffer, so this text stays until cleared.
		CancelInvoke();
		bgRenderer.enabled = true;
		textMesh.text = text;
	}
	
	public void showTextForTime(string text, float time){
		bgRenderer.enabled = true;
		textMesh.text = text;
		Invoke("clearBuffer", time);
	}
	
	public void clearBuffer(){
		bgRenderer.enabled = false;
		textMesh.text = string.Empty;
	}
}
