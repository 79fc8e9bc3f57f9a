using UnityEngine;

public class spawnOnStart : MonoBehaviour {

	public GameObject objectToSpawn;
	public bool spawnAwayFromOrigin; // now spawn away from origin and once start loads then move to origin - Pressure level test
	public GameObject vSticks;
	
	// Use this for initialization
	void Start () {
		
		if (spawnAwayFromOrigin)
		{
			// Spawns at (10,10,10), then nowMoveToOrigin moves it to the origin one second later.
			vSticks = Instantiate(objectToSpawn, new Vector3(10,10,10), Quaternion.identity) as GameObject;		
			Invoke("nowMoveToOrigin", 1);
		}
		
		else
		{
			vSticks = Instantiate(objectToSpawn, new Vector3(0,0,0), Quaternion.identity) as GameObject;		
		}
		
	
	}
	
	
	public void nowMoveToOrigin()
	{
		vSticks.transform.position = new Vector3(0, 0, 0);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
