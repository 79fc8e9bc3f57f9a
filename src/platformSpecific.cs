/*
 * Deactivates this object 0.1 seconds after Start unless its platform flag matches platformData.
 * Flags are checked in order Ouya, PC, iOSAndroid, so only the first set one counts, and an object
 * with none set is hidden; debugForceOn skips the check entirely.
 */
using UnityEngine;

public class platformSpecific : MonoBehaviour {
	public bool Ouya;
	public bool PC;
	public bool iOSAndroid;
	
	public bool debugForceOn = false;
	
	public bool isEnabled = true;

	public bool requiresSaveTag = false;
	public int requiredSaveInt = 0;
	public string saveTagRequired = "";

	// Use this for initialization
	void Start () {
		if(debugForceOn==false)
		{
			Invoke("checkType",0.1f);
		}
		
	}
	
	private void checkType(){
		if(Ouya){
			if(!platformData.isConsoleStatic){
			gameObject.SetActive(false);
			isEnabled = false;
			
			}
		}else if(PC){
			if(!platformData.isPCStatic){
			gameObject.SetActive(false);
			isEnabled = false;
			}
		
		} else if(iOSAndroid){	
			if(!platformData.isTouchStatic){
			gameObject.SetActive(false);
			isEnabled = false;
			}
		}else{
		gameObject.SetActive(false);
		isEnabled = false;
		}
	}
	
	
	// Update is called once per frame
	void Update () {
	
	}
}
