using UnityEngine;
 
public class fpsCounter : MonoBehaviour {
	
	private float accum = 0; // FPS accumulated over the interval
	private int frames = 0; // Frames drawn over the interval  
	private float timeleft; // Left time for current interval	
	private float fps;
	public float updateInterval = 0.5f;
	
	void Start()
	{
		timeleft = updateInterval;
	}


		void OnGUI(){
			
			try {
				GUILayout.Space (150);
				GUILayout.Label ("               FPS " + fps);
				
			} catch (System.Exception) {
			}
			
		}


		void Update()
	{
		timeleft -= Time.deltaTime;
		// Adds timeScale/deltaTime for each frame and averages it over updateInterval. For
		// example, 30 frames of 0.0167 s at timeScale 1 give 60; a frame of no time adds 0.
		accum += Time.deltaTime > 0 ? Time.timeScale/Time.deltaTime : 0;
		++frames;
		
		// Interval ended - update GUI text and start new interval
		if( timeleft <= 0.0 )
		{
			fps = (accum/frames);
			
			timeleft = updateInterval;
			accum = 0.0f;
			frames = 0;
		}
	}
}
