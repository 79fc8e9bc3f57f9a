/*
 * A trigger zone that sends Activate to targetToActivate while a collider carrying
 * canTransferColour with the matching colour is inside, and sends Deactivate when that collider
 * leaves.
 */
using UnityEngine;

public class activeByColour : MonoBehaviour
{

  
    public string colourLookingFor;

    public GameObject targetToActivate;

    public void OnTriggerEnter(Collider col)
    {
        if (col.GetComponent<canTransferColour>())
		{
			if (col.GetComponent<canTransferColour>().colourToTransfer == colourLookingFor)
				targetToActivate.SendMessage("Activate");
		}
    }

    /// <summary>
    /// Stay sends Activate again on every physics step, so the target is switched back on even if
    /// something else turned it off.
    /// </summary>
    public void OnTriggerStay(Collider col)
    {
        if (col.GetComponent<canTransferColour>())
		{
			if (col.GetComponent<canTransferColour>().colourToTransfer == colourLookingFor)
				targetToActivate.SendMessage("Activate");
		}
    }

    /// <summary>
    /// The colour check is an exact string match, and colliders without canTransferColour are
    /// ignored.
    /// </summary>
    public void OnTriggerExit(Collider col)
    {
        if (col.GetComponent<canTransferColour>())
		{
			if (col.GetComponent<canTransferColour>().colourToTransfer == colourLookingFor)
				targetToActivate.SendMessage("Deactivate");
		}
    }
}
