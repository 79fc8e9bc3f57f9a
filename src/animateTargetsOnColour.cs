/*
 * Every frame, sends each target's animateToTarget forward when this object's canColour colour
 * equals colourLookingFor, and in reverse otherwise.
 */
using UnityEngine;

public class animateTargetsOnColour : MonoBehaviour {
	public GameObject[] targets;
	
	public string colourLookingFor;
	
	void Update(){
        if (this.GetComponent<canColour>()){
            // A new tween is started on every frame, not only when the colour changes.
            if (this.GetComponent<canColour>().currentColourString == this.colourLookingFor) {
				foreach (GameObject g in targets) {	
					g.GetComponent<animateToTarget>().animateToTheTarget();
				}
				}else{
					
				foreach (GameObject g in targets) {	
					g.GetComponent<animateToTarget>().animateReverse();
				}
					
				}
        }
	    }
		
		}
