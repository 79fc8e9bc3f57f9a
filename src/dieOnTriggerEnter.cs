/*
 * Broadcasts die to an object that enters the trigger while isTrigger is set, or that collides
 * while isCollidable is set. Trigger entries also broadcast message1 to target1 and message2 to
 * target2 when those targets are assigned.
 */
using UnityEngine;

public class dieOnTriggerEnter : MonoBehaviour {

	public m_gameManager gameManager;

	public bool isTrigger=true;
	public bool isCollidable;

	public string message1=string.Empty;
	public string message2=string.Empty;

	public Transform target1;
	public Transform target2;

	// Use this for initialization
	void Start () {
		// Start needs an object tagged gameManager that has an m_gameManager component.
		gameManager=GameObject.FindGameObjectWithTag("gameManager").GetComponent<m_gameManager>();
	}

	void OnTriggerEnter(Collider col){

		if(isTrigger){


			col.gameObject.BroadcastMessage("die", SendMessageOptions.DontRequireReceiver);

			if(target1){
						target1.gameObject.BroadcastMessage(message1, SendMessageOptions.DontRequireReceiver);
			}

			if(target2){
				target2.gameObject.BroadcastMessage(message2, SendMessageOptions.DontRequireReceiver);
						
			}

		}

	}

	void OnCollisionEnter(Collision col){

		if(isCollidable){

			col.gameObject.BroadcastMessage("die", SendMessageOptions.DontRequireReceiver);

		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
