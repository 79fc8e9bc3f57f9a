/*
 * Collectible that plays an idle sound at Start; when activated it plays a destroy sound, reports
 * itself to the game manager only the first time, spawns a prefab at its own pose and destroys
 * itself.
 */
using UnityEngine;

public class CL_GlitchCollectible : MonoBehaviour 
{
	public m_gameManager gameManager;
	public bool wasFound;
	public GameObject prefabToSpawnOnDie;

	// Use this for initialization
	void Start () 
	{
		gameManager = GameObject.FindGameObjectWithTag("gameManager").GetComponent<m_gameManager>();
		
		AudioController.Play("GlitchIdle2", transform);
	}
	
	void activate ()
	{
		AudioController.Play("GlitchDestroy2");
		if(!wasFound)
		{
			wasFound = true;
			gameManager.glitchFound();
			gameManager.fragmentWasCollected();
		}
		Instantiate(prefabToSpawnOnDie, transform.position, transform.rotation);
		Destroy(gameObject);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
