using UnityEngine;

/// <summary>
/// Mirrors the forward-animation trigger but sends startReverseAnim. A collider with the chosen tag
/// entering this trigger sends it to every target. With oneOff set, only the first entry counts,
/// and hasTriggered remembers it.
/// </summary>
public class triggerReverseAnimationOnTag : MonoBehaviour
{


    public string tagLookingFor;
    public GameObject[] targets;
    bool hasTriggered = false;
    public bool oneOff = true;

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == tagLookingFor)
        {

            if (oneOff)
            {

                if (!hasTriggered)
                {
                    foreach (GameObject f in targets)
                    {

                            // Uses SendMessage's default options, so each target should have a
                            // startReverseAnim method or an error is logged.
                            f.SendMessage("startReverseAnim");
                        

                    }

                    hasTriggered = true;
                }
            }
            else
            {
                foreach (GameObject b in targets)
                {
                    b.SendMessage("startReverseAnim");
                }

                // This mode sets the flag but never reads it. Turning oneOff on afterwards blocks
                // any further sends.
                hasTriggered = true;
            }
        }
    }

}
