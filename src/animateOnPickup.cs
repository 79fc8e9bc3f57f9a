using UnityEngine;

public class animateOnPickup : MonoBehaviour {

    public GameObject target;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Fires every frame while held, restarting the target's tween each frame.
        if (this.GetComponent<pUp>())
        {
			if (this.GetComponent<pUp>().isUp)
			{
            	this.trigger();
			}
        }
	}

    public void trigger() {
		if (target.GetComponent<animateToTarget>())
        target.GetComponent<animateToTarget>().animateToTheTarget();
	}
}
