using UnityEngine;

/// <summary>
/// Keeps the highlight renderer off; Update hides it every frame, so a show lasts at most until the
/// next Update.
/// </summary>
public class hasHighLight : MonoBehaviour {
	
	public Renderer highlight;
	// Use this for initialization
	public void Start () {
		hideHighLight();
	}
	
	public void showHighLight(){
		// A missing highlight renderer is skipped rather than throwing.
		if(highlight){
			highlight.enabled = true;
		}
	}
	
	public void hideHighLight(){
		if(highlight){
		highlight.enabled = false;
		}
	}
	// Update is called once per frame
	void Update () {
		hideHighLight();
	}
}
