/*
 * Changes this object's TextMesh text and sends a message to a target when activate is called, and
 * can start hidden with its renderer and collider off.
 */
using UnityEngine;

public class changeTextOnInteract : MonoBehaviour {

	
	public Transform targetToSendMessage;
	public string messageToSend = string.Empty;

	public string textToChangeTo = string.Empty;

	public bool startHidden;

	public void Start () {
			if(startHidden)
			{
			hideRenderer();
			}
			
	}
	
	public void showRenderer(){
		
				// Both parts are optional; showing or hiding works on whichever exists.
				if(gameObject.renderer)
				{
						gameObject.renderer.enabled = true;
				}
				if(gameObject.collider)
				{
						gameObject.collider.enabled = true;
				}
		}
		
		
		
		public void hideRenderer(){
				
				if(gameObject.renderer)
				{
						gameObject.renderer.enabled = false;
				}
				
				if(gameObject.collider)
				{
						gameObject.collider.enabled = false;
				}
				
		}
	
	
	public void activate()
	{
		// The message is sent before the text changes, and only when a target is set.
		if(targetToSendMessage)
		{
			targetToSendMessage.SendMessage(messageToSend,SendMessageOptions.DontRequireReceiver);
		}
		
		
		// Requires a TextMesh on this object.
		GetComponent<TextMesh>().text = textToChangeTo;
	}
	
	
	// Update is called once per frame
	void Update () {
	
	}
}
