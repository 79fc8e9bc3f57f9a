/*
 * After delay seconds, records which platform this build targets in static flags and loads the
 * scene named levelToLoad.
 */
using UnityEngine;

public class CL_justLoadLevel : MonoBehaviour {


	public string levelToLoad = string.Empty;
	public float delay = 3.0f;

	public bool isConsole;
	public bool isTouchControls;
	public bool isPC;


	void Start () {

				if(isConsole)
				{
						// The console flag is set at Start too, so it holds during the delay as
						// well as after the load.
						platformData.isConsoleStatic = true;
						PlayerPrefs.SetInt("console",5);
				}

				Invoke("loadLevel",delay);
		}

		public void loadLevel(){

				// Only the first true flag is applied, in the order console, touch, PC.
				if(isConsole)
				{
						platformData.isConsoleStatic = true;
						PlayerPrefs.SetInt("console",5);
				}else if(isTouchControls)
				{
						platformData.isTouchStatic = true;
				}else if(isPC)
				{
					platformData.isPCStatic = true;
				}



				Application.LoadLevel(levelToLoad);

		}
	
		// Update is called once per frame
		void Update () {
	
		}
}
