/*
 * Pauses all audio while the console reports the app paused, and resumes it on resume. It
 * registers as a pause and resume listener in Awake and unregisters both in OnDestroy.
 */
using UnityEngine;

public class CL_PauseHandler : MonoBehaviour, OuyaSDK.IPauseListener, OuyaSDK.IResumeListener {

	public CL_HUDManager hudManager;

	void Start () 
	{

	}
	
	void Awake() 
	{
		OuyaSDK.registerPauseListener(this);
		OuyaSDK.registerResumeListener(this);
	}
	
	void OnDestroy() {
		OuyaSDK.unregisterPauseListener(this);
		OuyaSDK.unregisterResumeListener(this);
	}


	
	public void OuyaOnPause()
	{
		AudioListener.pause = true;
	}
	
	public void OuyaOnResume()
	{
		AudioListener.pause = false;
	}
	// Update is called once per frame
	void Update () 
	{

	}
}
