/*
 * Starts trackToPlay when the scene starts and sets the music and sound-effect category volumes
 * from the saved music and sfx preferences. A stored -1 mutes that category, and any other value
 * uses volume. forcePlay skips the preference check, and forceOff mutes both categories after the
 * track starts.
 */
using UnityEngine;

public class CL_MusicTrack : MonoBehaviour {

	public string trackToPlay = string.Empty;
	public bool forcePlay = false;
	public bool SFXisOn;
	public bool forceOff = false;
	public float volume = .5f;
	public bool overrRideVolume = false;
	void Awake()
	{
		// Volume is reset to 0.5 before Start unless overrRideVolume keeps the inspector value.
		if(overrRideVolume == false)
		{
			volume = .5f;
		}


	}
	
	void Start () 
	{
		AudioListener.pause = false;
		checkYourUpdate();
		if(forceOff == true)
		{
			AudioController.SetCategoryVolume("CL_MUSIC", 0f);
			AudioController.SetCategoryVolume("CL_SFX", 0f);
		}
	}
	
	public void checkYourUpdate()
	{	
		AudioController.Play(trackToPlay, volume, 0, 0);
		if(forcePlay == false)
		{
			if(PlayerPrefs.GetInt("music") != -1)
			{
				AudioController.SetCategoryVolume("CL_MUSIC",volume);
			}
			else
			{
				AudioController.SetCategoryVolume("CL_MUSIC",0f);
			}
			
			if(PlayerPrefs.GetInt("sfx") != -1)
			{
				AudioController.SetCategoryVolume("CL_SFX",volume);
			}
			else
			{
				AudioController.SetCategoryVolume("CL_SFX",0f);
			}
			AudioController.Play(trackToPlay, volume, 0, 0);
		}

		else
		{
			AudioController.Play(trackToPlay, volume, 0, 0);
		}
	}
	// Update is called once per frame
	void Update () 
	{

	}
}
