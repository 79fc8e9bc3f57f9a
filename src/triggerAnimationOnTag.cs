using UnityEngine;

/// <summary>
/// Sends startAnim to every target when a collider with the chosen tag enters this trigger. With
/// oneOff set, only the first such entry sends, and hasTriggered records it. Otherwise every entry
/// sends again.
/// </summary>
public class triggerAnimationOnTag : MonoBehaviour
{
    public string tagLookingFor;
    public GameObject[] targets;
    bool hasTriggered = false;
    public bool oneOff = true;

    void OnTriggerEnter(Collider col )
    {
        if (col.gameObject.tag == tagLookingFor)
        {

            if(oneOff)
            {

                if (!hasTriggered)
                {
                    foreach (GameObject f in targets)
                    {
                        // SendMessage uses its default options here, so a target without a
                        // startAnim method logs an error. An empty targets array sends nothing.
                        f.SendMessage("startAnim");                    
                    }

                    hasTriggered = true;
                }
            }
            else
            {
                foreach (GameObject b in targets)
                {
                    b.SendMessage("startAnim");
                }

                // This mode sets the flag without reading it. If oneOff is switched on later,
                // further sends are already blocked.
                hasTriggered = true;
            }
        }
    }

}
