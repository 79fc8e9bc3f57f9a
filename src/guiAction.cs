using UnityEngine;

/// <summary>
/// Shows tip text on this object's TextMesh with an optional black backdrop. Update clears the text
/// and backdrop every frame unless lockOut has set isLocked.
/// </summary>
public class guiAction : MonoBehaviour {
	public bool isLocked = false;
	public GameObject blackBox;
	public bool canShowEmpty = true;
	public bool tipsEnabled = true;

	// Use this for initialization
	void Start () {
		
	}
	
	public void showText(string x){
		if(tipsEnabled){
			canShowEmpty = false;
			GetComponent<TextMesh>().text = x;
			if(blackBox){
				blackBox.renderer.enabled = true;
			}
		}
	}
	
	public void lockOut(string x){
		if(tipsEnabled){
			isLocked = true;
			GetComponent<TextMesh>().text = x;
			if(blackBox){
				blackBox.renderer.enabled = true;
			}
		}
	}

	
	public void showEmpty(){
		// While tips are disabled, the text is cleared even when isLocked is set.
		if(!isLocked || !tipsEnabled){
			GetComponent<TextMesh>().text = string.Empty;
			if(blackBox){
				blackBox.renderer.enabled = false;
			}
		}
	}
	
	void Update () {
		showEmpty();
	}
}
