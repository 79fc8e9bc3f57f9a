/*
 * Menu button that shows or hides its text renderer, switches a highlight renderer on or off with
 * the isActive flag, and on press sends a named message to a target before running the trigger
 * hook.
 */
using UnityEngine;

public class CL_GUIButton : MonoBehaviour
{
	public GameObject target;
	public GameObject highLightObj;
	public GameObject upFromMe;
	public GameObject downFromMe;
	public GameObject leftFromMe;
	public GameObject rightFromMe;
	public string messageToSendToTarget = string.Empty;

	public bool isActive;

	public Renderer text;
	public void Start()
	{
		init();
	}
	/// <summary>
	/// Start calls this, so a subclass can set itself up by overriding it.
	/// </summary>
	public virtual void init()
	{
	}

	public void hide()
	{
		text.enabled = false;
	}
	public void unHide()
	{
		text.enabled = true;
	}

	public void youAreHighlight()
	{
		highLightObj.renderer.enabled = true;
		isActive = true;
	}
	public void youAreNotHighlight()
	{
		highLightObj.renderer.enabled = false;
		isActive = false;
	}

	public void youArePressed()
	{
		// With DontRequireReceiver, a target that has no matching method raises no error, and
		// trigger still runs afterwards.
		target.SendMessage(messageToSendToTarget, SendMessageOptions.DontRequireReceiver);
		trigger();
	}
	public virtual void trigger()
	{

	}
	void Update()
	{
	}
}
