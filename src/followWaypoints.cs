/*
 * Moves the object toward each waypoint in turn while isActive, optionally turning to face it.
 * Update calls checkStatus, which subclasses may override; the default wraps the index, steps
 * toward the current waypoint and advances once within minDistance. lockActive and lockInactive
 * switch movement on and off, and resetPosition returns to the Start position and first waypoint.
 */
using UnityEngine;


public class followWaypoints : MonoBehaviour {
	
	#region Base Script Variables
	public float moveSpeed = 5f;
	public float turnSpeed = 1f;
	public float minDistance = 3f;
	public int noOfWaypoints;
	public int currentWaypoint;
	/// <summary>
	/// Null slots are skipped, counting as reached, but still count toward noOfWaypoints.
	/// </summary>
	public Transform[] waypointList = new Transform[6];
	public bool rotateToFaceDirection;
	public bool isActive = false;
	public Vector3 originalPos;
	#endregion
	
	// Use this for initialization
	void Start () {
		originalPos = transform.position;
		// noOfWaypoints becomes the array length, null slots included, so the default six slots
		// give 6.
		checkNumOfWayPoints();
		currentWaypoint = 0;
	}
	
	public void resetPosition() {
		Debug.Log("reset position called");
		gameObject.transform.position = originalPos;
		currentWaypoint = 0;
	}
	
	public void lockActive(){
		isActive = true;
	}
	public void lockInactive(){
		isActive = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(isActive){
			checkStatus();
		}
	}
		
	public virtual void checkStatus(){
		standard();
	}
	
	public void standard(){
		checkIfLastWaypoint();
		Follow();
	}
	
	
	
	void checkNumOfWayPoints(){
		noOfWaypoints = 0;
		foreach (Transform waypoint in waypointList){
			noOfWaypoints++;
		}
	}
	
	
	void checkIfLastWaypoint(){
		if(currentWaypoint >= noOfWaypoints){
			currentWaypoint = 0;
		}
	}		
	
	
	void Follow() {
		if(rotateToFaceDirection && waypointList[currentWaypoint]){
			Quaternion rotation = Quaternion.LookRotation(waypointList[currentWaypoint].position - transform.position);
			transform.rotation = Quaternion.Slerp(this.transform.rotation, rotation, Time.deltaTime * turnSpeed);
		}
		if(waypointList[currentWaypoint]){
			// The step has a fixed length of moveSpeed times deltaTime, e.g. 5 × 0.016 ≈ 0.08
			// units at 60 fps, whatever the remaining distance.
			transform.position += moveSpeed * Time.deltaTime * (waypointList[currentWaypoint].position - transform.position).normalized;
		}
		
		
		if(BelowMinDistance()){
			currentWaypoint +=1;
		}
		
		// Wrapping right after the increment keeps currentWaypoint a valid index for the next
		// frame; with 6 slots, 5 becomes 6 and is reset to 0.
		checkIfLastWaypoint();
	}
	
	
	
	private bool BelowMinDistance()
	{
		if(waypointList[currentWaypoint]){
		float distance = Vector3.Distance(transform.position, waypointList[currentWaypoint].position);
		if (distance <= minDistance)
		{
			return true;
		}
		return false;
		}else return true;
	}
}
