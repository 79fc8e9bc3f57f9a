using UnityEngine;

public class cl_bulletRay : MonoBehaviour {

public float castDistance = 0.1f;
	

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		Ray ray = new Ray(transform.position, transform.transform.forward);
		RaycastHit hit;
		
		// Casts a short ray forward each frame. A hit sends "die" to the hit object and its
		// children, then destroys this object's parent, which must exist.
		if ( Physics.Raycast(ray,out hit, castDistance))
		{
			hit.collider.gameObject.BroadcastMessage("die", SendMessageOptions.DontRequireReceiver);
			Destroy(transform.parent.gameObject);
			// if it's an enemy, give the enemy a "die" method.
			
		}
	
	}
}
