using UnityEngine;

/// <summary>
/// Base room: subclasses override the three checks, and every frame the doors open when all three
/// are met and close otherwise.
/// </summary>
public class roomManager : MonoBehaviour {
	
	//objectives to check appear here
	public GameObject object1;
	public GameObject object2;
	public GameObject object3;
	
	//objects to animate away
	public GameObject[] objectsToUnlock;
	//are objectives met
	public bool obj1;
	public bool obj2;
	public bool obj3;
	
	private bool debugCheck;
	
	/// <summary>
	/// Sets the flags for one moment only; the next Update's checks overwrite them.
	/// </summary>
	public void debugOpenCL () {
		obj1 = true;
		obj2 = true;
		obj3 = true;
	}
	
	/// <summary>
	/// Runs from Update every frame, so animateToTheTarget or animateReverse is called every frame
	/// on every door.
	/// </summary>
	public void checkObjectives () {
		//check the status of the objects appear in custom scripts
		checkObjective1 ();
		checkObjective2 ();
		checkObjective3 ();
		
		//check if is solved
		if(obj1 && obj2 && obj3) {
			
			//do something if complete
			 puzzleSolved();
		} else {
			
			//close door or do something on pusle fail
			 puzzleNotSolved();
		}
	}
	//to be edited
	public virtual void checkObjective1 () {
		
		obj1 = false;
	}
	//to be edited
	public virtual void checkObjective2 () {
		
		obj2 = false;
	}
	//to be edited
	public virtual void checkObjective3 () {
		
		obj3 = false;
	}
	
	//animates doors away
	public void puzzleSolved () {
		
		foreach(GameObject a in objectsToUnlock) {
			
			  // Every entry must have an animateToTarget component.
			  a.GetComponent<animateToTarget>().animateToTheTarget();
		}
	}
	
	//animates doors closed
	public void puzzleNotSolved () {
		
		foreach(GameObject a in objectsToUnlock) {
			
			  a.GetComponent<animateToTarget>().animateReverse();
		}
	}
	
	public void Update () {
		
		checkObjectives();
	}
	
	
}
