using UnityEngine;

public class frontEndCameraFollow : MonoBehaviour {

	public float xOffset = -5.0f;
	public float zOffset = -5.0f;
	public float moveSpeed = 3.0f;
	public Transform currentTarget;

	// Use this for initialization
	void Start () {
	
	}
	
	public void setNewTarget(Transform a){

		// Keeps the camera's current height. moveSpeed is passed to iTween as the move time in
		// seconds, so larger values move slower.
		Vector3 myTargetPos = new Vector3(a.position.x + xOffset,transform.position.y,a.position.z +zOffset);
		iTween.MoveTo(this.gameObject,myTargetPos,moveSpeed);


	}
	
	// Update is called once per frame
	void Update () {
		

	}
}
