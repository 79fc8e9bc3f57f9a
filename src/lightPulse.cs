using UnityEngine;
using System.Collections;

/// <summary>
/// fadeinOut returns null, so starting it at Start changes no light.
/// </summary>
public class lightPulse : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		StartCoroutine("fadeinOut");
	}
	
	public IEnumerator fadeinOut(){
		return null;
	}
}
