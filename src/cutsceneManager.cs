using UnityEngine;

public class cutsceneManager : MonoBehaviour {

	private const OuyaSDK.OuyaPlayer player = OuyaSDK.OuyaPlayer.player1;
	public Transform[] slides;
	public Transform currentSlide;
	public int currentSlideCount = 0;
	
	private OuyaSDK.KeyEnum m_keyEnum = OuyaSDK.KeyEnum.NONE;

	void Awake () 
	{
		
		if(slides.Length > 0){
		currentSlide = slides[0];
		}
		
		showNextSlide();

		
	}
	
	/// <summary>
	/// Each call fades in currentSlide and moves on. The call after the last slide is shown loads
	/// the next scene.
	/// </summary>
	void showNextSlide()
	{
		if(currentSlideCount >= slides.Length)
		{
			//well there is no more slides!!!
			Application.LoadLevel(Application.loadedLevel + 1);
			return;
		}
		
		currentSlide.BroadcastMessage("fadeIn");
		currentSlideCount++;
		if(currentSlideCount < slides.Length)
		{
		currentSlide = slides[currentSlideCount];
		}

	}


	// Update is called once per frame
	void Update () {

		Debug.Log(slides.Length);
		if(Input.GetKeyDown(KeyCode.Space)){
			showNextSlide();
		}
		
	}
}
