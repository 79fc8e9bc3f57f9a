using UnityEngine;

public class CL_powerLine : MonoBehaviour {

	public Renderer plane1;
	public Renderer plane2;

	public Material origMat;
	public Material inactiveMat;

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Hides plane1 and gives plane2 inactiveMat; lockActive reverses both.
	/// </summary>
	public void lockInactive(){
		plane1.enabled = false;
		plane2.material = inactiveMat;
	}

	public void lockActive(){
		plane1.enabled = true;
		plane2.material = origMat;
	}

	// Update is called once per frame
	void Update () {
	
	}
}
