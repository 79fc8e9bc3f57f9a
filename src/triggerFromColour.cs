using UnityEngine;

/// <summary>
/// Each frame, calls trigger if this object's canColour reports a currentColourString equal to
/// colourLookingFor. It fires on every matching frame, not just once. Subclasses override trigger.
/// </summary>
public class triggerFromColour : MonoBehaviour 
{

    public string colourLookingFor = string.Empty;

    public void Update()
    {
        if (GetComponent<canColour>())
        {
            if (GetComponent<canColour>().currentColourString == colourLookingFor)
            {
                trigger();
            }
        }
    }

    public virtual void trigger()
    {
        // polymorphise
    }
    
}
