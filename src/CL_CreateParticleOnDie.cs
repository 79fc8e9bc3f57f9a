using UnityEngine;

public class CL_CreateParticleOnDie : MonoBehaviour
{
	
	public GameObject particlePrefab;
	
	
	public bool canSpawn = true;
	
	// Use this for initialization
	void Start () {
	
	}
	
	public void die()
	{
		// canSpawn limits spawning to once per second; canSpawnAgain re-enables it.
		if (canSpawn)
		{
			
		//make object
		Instantiate(particlePrefab, transform.position, transform.rotation);
		
		canSpawn = false;
		Invoke("canSpawnAgain", 1);
		
		Debug.Log ("didspawn");
		
		}
	}
	
	public void canSpawnAgain()
	{
		canSpawn= true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
