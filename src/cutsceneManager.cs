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
	/// Each call fades in currentSlide and moves on. The call that shows the last slide also loads
	/// the next scene, so a single slide loads it straight from Awake.
	/// </summary>
	void showNextSlide()
	{
		
		currentSlide.BroadcastMessage("fadeIn");
		currentSlideCount++;
		if(currentSlideCount < slides.Length)
		{
		currentSlide = slides[currentSlideCount];
		}else{ //well there is no more slides!!!
			Application.LoadLevel(Application.loadedLevel + 1);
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
