using UnityEngine;

public class alignCenter : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
	    // Screen pixels are used as the position, which only lines up when the object lives in
	    // screen space.
	    this.transform.position = new Vector3((Screen.width / 2), (Screen.height / 2), 0);
    }
}
