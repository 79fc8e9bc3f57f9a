/*
 * Holds one on/off flag that other scripts set by message; lockActive and lockInactive act just
 * like Activate and Deactivate.
 */
using UnityEngine;

public class active : MonoBehaviour
{

  
 public bool isActive = false;

    public void Activate()
    {
		this.isActive = true;
    }
    public void Deactivate()
    {
		this.isActive = false;
    }

	 public void lockActive()
    {
		this.isActive = true;
    }
    public void lockInactive()
    {
		this.isActive = false;
    }
}
