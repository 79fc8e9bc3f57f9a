using UnityEngine;

/// <summary>
/// Each objective is met when its object is unset, when debugOpen is on, or when the object's
/// active component reports isActive.
/// </summary>
public class room01 : roomManager {
	
	//checking for one string for psuedo state machine
	public string object1stringcheck;
	public string object2stringcheck;
	public string object3stringcheck;
	//use debug buttons to open doors if no puzzle is there for test
	public bool debugOpen;
	
	public bool lockAll;
	
	//lock the entire room from being opened
	public void lockEverything () {
		
		obj1 = false;
		
		lockAll = true;
	}
	
	//the custom script can be edit in here to set obj1 depending on what needs to happen in the script
	public override void checkObjective1() {
		
		// While locked, obj1 is left as it is, so it remains false.
		if(!lockAll) {
		    if(debugOpen) {
				
				obj1 = true;
				
			} else if(!object1) {
				
				obj1 = true;
				
			} else if(object1.GetComponent<active>()) {
				
				if(object1.GetComponent<active>().isActive)  {
					obj1 = true;
				} else {
					obj1 = false;
				}
				
				
			} else {
				
				
				obj1 = false;
			}
		}
		
	}
	
	//the custom script can be edit in here to set obj2 depending on what needs to happen in the script
	public override void checkObjective2() {
		
		if(debugOpen) 
		{ 
			
			obj2 = true;
		}
		else if(!object2) { 
			
			obj2 = true;
		}
		else if(object2.GetComponent<active>())
		{ 
		
			// When isActive is false, obj2 keeps its earlier value, so once met it stays met.
			if(object2.GetComponent<active>().isActive)
			obj2 = true; 
		} 
		else { 
		
			obj2 = false;
	}

		
	}
	
	//the custom script can be edit in here to set obj3 depending on what needs to happen in the script
	public override void checkObjective3() {
		
		if(debugOpen) { obj3 = true;}
		else if(!object3) { obj3 = true; }
		else if(object3.GetComponent<active>()) { 
			// Same as objective 2: once obj3 is met, an inactive object does not clear it.
			if(object3.GetComponent<active>().isActive)
			obj3 = true; 
		} else { 
			obj3 = false;
	}
		
	}
}
