/*
 * A touch button that, when triggered, tweens the object tagged MainCamera to camTarget through
 * its animateToMultipleTargets component.
 */
using UnityEngine;

public class animateCamButton : touchText
{
    public GameObject mainCam;
    public GameObject camTarget;

    public void Start()
    {
        mainCam = GameObject.FindGameObjectWithTag("MainCamera");
    }

    public override void Trigger()
    {
        mainCam.GetComponent<animateToMultipleTargets>().animateToNewTarget(camTarget);
    }
}
