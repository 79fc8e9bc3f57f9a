/*
 * Swaps this object's material between origMat (inactive) and newMat (active); Start applies
 * origMat unless isActive was already set, and the lock methods change both the material and the
 * flag.
 */
using UnityEngine;

public class CL_SwapProBuilderMat : MonoBehaviour {

	
	public Material origMat;
	public Material newMat;

	public bool isActive;

	// Use this for initialization
	void Start () {
		if(!isActive)
		{
			setAllinactive();
		}
	}

	public void lockActive(){
		setAllActive();
		isActive = true;
	}

	public void lockInactive(){
		setAllinactive();
		isActive = false;
	}

	public void setAllActive()
	{
		renderer.material = newMat;
		}
		
		public void setAllinactive()
		{
		renderer.material = origMat;
	}
	

}
