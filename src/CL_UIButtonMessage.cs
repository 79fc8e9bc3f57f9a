using UnityEngine;

public class CL_UIButtonMessage : UIButtonMessage {
	
	public bool useTagToFindTarget;
	public string tagLookingFor = string.Empty;
	// Use this for initialization
	void Awake () {
	
		// The inspector target is replaced only when a tagged object exists.
		if(useTagToFindTarget)
		{
				if(GameObject.FindGameObjectWithTag(tagLookingFor))
				{
					
				target = GameObject.FindGameObjectWithTag(tagLookingFor);
				}
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
