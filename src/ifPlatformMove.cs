/*
 * Moves this object at Start to a marker Transform picked from the platformData flags; touch maps
 * to androidLoc and console leaves it in place.
 */
using UnityEngine;

public class ifPlatformMove : MonoBehaviour {
	
	public bool isOuya = false;
	public bool isPC = false;
	public bool isAndroid = false;
	public bool isiPhone = false;
	public bool isIpad = false;		
	
	public Transform androidLoc;
	public Transform ipadLoc;
	public Transform iphoneLoc;
	

	void Start () {
	decidePlatform();
	decidePosition();
	}
	
	private void decidePlatform(){
	
	if(platformData.isTouchStatic){
	isAndroid = true;
	}
	
	if(platformData.isPCStatic){
	isPC = true;
	}
	
	if(platformData.isConsoleStatic){
	isOuya = true;
	}
	
	}
	
	/// <summary>
	/// Checked in order, so console beats touch, and touch beats the iPad and iPhone flags, which
	/// only the Inspector sets.
	/// </summary>
	private void decidePosition(){
		if(isOuya){
		}else if(isAndroid){
		transform.position = androidLoc.position;			
		}else if(isIpad){
		transform.position = ipadLoc.position;
		}else if(isiPhone){
		transform.position = iphoneLoc.position;
		}
	}
	
	void Update () {
		
	}
}
