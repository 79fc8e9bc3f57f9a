/*
 * Hides this UI object by moving it to offset on the x axis and deactivating it; unHide puts it
 * back at the world origin and reactivates it.
 */
using UnityEngine;

public class CL_NGUIShowandHide : MonoBehaviour {

	public float offset = -2000;
	
	public void hide()
	{
		transform.position = new Vector3(offset,0,0);
		NGUITools.SetActive(this.gameObject,false);
	}
	public void unHide()
	{
		transform.position = Vector3.zero;
		NGUITools.SetActive(this.gameObject,true);
	}
}
