/*
 * Returns an object to the pose it had at Start, first dropping it if the player is holding it. In
 * versus mode a reset also spends one of its side's cubes through vsManager, and the object is
 * destroyed when none remain. allowReset blocks repeat versus resets for a quarter second.
 * actuallyResetPos restores the pose a moment later and stops the rigidbody.
 */
using UnityEngine;

public class canBeReset : MonoBehaviour {

	public GameObject origin;
	public Material originalMat;
	public string originalColour;
	public Camera mainCam;
	
	public bool vsModeCube = false;
	public bool isRedVs;
	
	public vsManager m_vsManager;
	
	public int numAllowances = 10;
	public bool allowReset = true;
	
	// Use this for initialization
	void Start () {
	
		mainCam = Camera.main;
		
		createOrigin();
		
		if(vsModeCube){
			
			// m_vsManager keeps its inspector value when no object carries the tag.
			if(GameObject.FindGameObjectWithTag("vsManager")){
				m_vsManager = GameObject.FindGameObjectWithTag("vsManager").GetComponent<vsManager>();
			}
		}
	}
	
	void createOrigin(){
		origin = new GameObject("origin");
		origin.transform.position = gameObject.transform.position;
		origin.transform.rotation = gameObject.transform.rotation;
	}
	
	
	void dealWithVs(){
		
		if(isRedVs){
			
			// A count of 1 or more is spent and the cube respawns; at exactly 0 the cube is
			// removed instead.
			if(m_vsManager.redCubesLeft >= 1){
				m_vsManager.redCubeReset();	
							
				if(GetComponent<pUp>()){
					if(GetComponent<pUp>().isUp){						
						mainCam.gameObject.GetComponent<dragObjectCL>().dropIfHolding();
					}		
				}
				
				// The pose reset waits 0.01 seconds, so it runs after the drop call above.
				Invoke("actuallyResetPos",.01f);	
			}
			else if(m_vsManager.redCubesLeft == 0){
				Destroy(gameObject);
			}			
		}
		else if(!isRedVs){
			
			if(m_vsManager.blueCubesLeft >= 1){
				m_vsManager.blueCubeReset();
				
				
				if(GetComponent<pUp>()){
					if(GetComponent<pUp>().isUp){						
						mainCam.gameObject.GetComponent<dragObjectCL>().dropIfHolding();
					}		
				}
				
				Invoke("actuallyResetPos",.01f);	
			}
			else if(m_vsManager.blueCubesLeft == 0){
				Destroy(gameObject);	
			}			
		}
	}
	
	public void turnOnAllow(){
		allowReset = true;
	}
	
	public void resetPosition(){
		
		if(vsModeCube){
		
			if(allowReset){
				// Cleared first and restored by turnOnAllow after 0.25 seconds, so calls within
				// that window skip the versus step.
				allowReset = false;
				
				dealWithVs();
				
				Invoke("turnOnAllow",.25f);
			}		
		}	
		
		
		if(GetComponent<pUp>()){
			if(GetComponent<pUp>().isUp){						
				mainCam.gameObject.GetComponent<dragObjectCL>().dropIfHolding();
			}		
		}
		
		Invoke("actuallyResetPos",.01f);		
	}
	
	public void actuallyResetPos(){
		
		gameObject.transform.position = origin.transform.position;
		gameObject.transform.rotation = origin.transform.rotation;
		
		if(gameObject.GetComponent<Rigidbody>()){
			gameObject.rigidbody.velocity = Vector3.zero;
		}		
	}

}
