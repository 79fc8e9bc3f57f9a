/*
 * killit destroys root at once and loads the next scene by build index.
 */
using UnityEngine;

public class endtheworld : MonoBehaviour {

	public GameObject root;

	public void killit(){
		DestroyImmediate(root);
		Application.LoadLevel(Application.loadedLevel + 1);
	}

	void Update () {
	
	}
}
