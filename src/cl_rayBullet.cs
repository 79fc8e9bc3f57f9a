using UnityEngine;

public class cl_rayBullet : MonoBehaviour {

	//speed of the bullet
	public float speed = 0.01f;
	
	//fire direction
	public Vector3 newDirection;
	
	//cast ray distance
	public float rayDistance = 0.5f;
	
	//let it move once the new direction it set.
	public bool canMove;

	void Start () {
	
	}
	
	
	
	/// <summary>
	/// Aims at a world position and starts moving. Normalising means speed alone sets the pace; if
	/// pPos equals the bullet's position, the direction is zero and the bullet stays put.
	/// </summary>
	public void takePlayerPosition(Vector3 pPos){
	
		//take player 2's cordinates
		newDirection = pPos - transform.position;
		
		//normalise directn
		newDirection = newDirection.normalized;
		
		canMove = true;
	
	}
	
	/// <summary>
	/// Translate works in local space, so the path equals newDirection only while the bullet keeps
	/// its spawn rotation.
	/// </summary>
	private void moveBulletInDirection(){
	
		//make the bullet move in the newly created directon.
		transform.Translate(newDirection * Time.deltaTime * speed);

	
	}
	
	
	// Update is called once per frame
	void Update () {
		
		//canMove set after new direction is set
		if(canMove){
			moveBulletInDirection();
		}

	
	
	}
}
