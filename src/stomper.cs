using UnityEngine;

/// <summary>
/// Player collisions are detected but nothing happens yet.
/// </summary>
public class stomper : MonoBehaviour {


	void OnCollisionEnter(Collision col){
		if (col.gameObject.tag == "Player") {
		}
	}



	// Update is called once per frame
	void Update () {
	
	}
}
