/*
 * A coloured barrier that lets players and colour-carrying objects through when their colour
 * matches and blocks them otherwise. It does this by toggling Physics.IgnoreCollision between its
 * collider and theirs. Players are judged every frame from their controller's redPolarity. Objects
 * with canTransferColour are judged from their colourToTransfer string on contact, and pickups
 * tagged at Start are also judged whenever the barrier is locked active. lockActive and
 * lockInactive show or hide the barrier and its collider.
 */
using UnityEngine;

public class colourBarrier : MonoBehaviour {
	
	public bool isRed = false, isBlue = false;
	
	public GameObject Player;
	public GameObject Player2;
	
	public Camera mainCamera;
	
	public bool isInside = false;
	
	public bool logOnThisObj = false;
	
	public Renderer barrierVisual = null;
	
	private GameObject[] pickups;
	
	private CL_FPSController fpController;
	
	private CL_FPSController fpController2;
	
	public bool forceActive = false;
	
	public bool isActive = true;
	
	
	void Start () {
		
		// Captured once, so pickups created later are handled only when they touch the barrier.
		pickups = GameObject.FindGameObjectsWithTag("pickUp");
		
		Player = GameObject.FindGameObjectWithTag("Player");
		Player2 = GameObject.FindGameObjectWithTag("Player2");
		
		mainCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
		
		if(collider.enabled == true)
		{
			// Players start unblocked, and Update sets their real state on the first active frame.
			Physics.IgnoreCollision(Player.GetComponent<Collider>(), collider);
			
			if(Player2){
				Physics.IgnoreCollision(Player2.GetComponent<Collider>(), collider);
			}
			
			
		}
		
		fpController = Player.GetComponent<CL_FPSController>();
		
		if(Player2){
			fpController2 = Player2.GetComponent<CL_FPSController>();
		}
		
		autoDisableCollisions();
		
		barrierVisual = gameObject.GetComponent<Renderer>();
		
		// With both flags set, a player of either polarity passes, and objects are judged by the
		// red rule alone.
		if(isRed && isBlue){
			Debug.Log("Gate set as both colours!");
		}
		
		if(!isRed && !isBlue){
			Debug.Log("Gate set as no colours!");
		}
		
		if(isActive) {			
			lockActive();
		}
		 
		else {
			lockInactive();
		}
	}
	
	void autoDisableCollisions(){
		foreach(GameObject pickup in pickups)
			checkAllow(pickup);
	}
	
	void OnCollisionEnter(Collision col) {
		
		checkAllow(col.gameObject);
		
		if(col.gameObject.tag == "Player"){			
			dealWithPlayer();
		}
		else if(col.gameObject.tag == "Player2"){			
			dealWithPlayer2();			
		}
		
	}
	
	void OnCollisionStay(Collision col) {
		
		checkAllow(col.gameObject);
		
	}

	public void disableColWithPlayer() {
		
		Physics.IgnoreCollision(Player.GetComponent<Collider>(), collider, true);
	}
	
	public void enableColWithPlayer() {
		
		Physics.IgnoreCollision(Player.GetComponent<Collider>(), collider, false);
	}
	

	public void disableColWithPlayer2() {
		
		Physics.IgnoreCollision(Player2.GetComponent<Collider>(), collider, true);
	}
	
	public void enableColWithPlayer2() {
		
		Physics.IgnoreCollision(Player2.GetComponent<Collider>(), collider, false);
	}	
	
	void Update () {		
	
		// forceActive re-locks the barrier on the next frame after any lockInactive call.
		if(forceActive == true && isActive == false){
			lockActive();
		}
		
		if(isActive){
			// Rechecked every frame so a polarity change takes effect at once, without needing a
			// new contact.
			dealWithPlayer();			
			dealWithPlayer2();
		}		
	}	
	
	public void dealWithPlayer(){
		if(fpController){
			// Red polarity passes only a red barrier and blue polarity only a blue one, so a blue
			// player finds a red barrier solid.
			if(fpController.redPolarity){
			
				if(isRed){
					disableColWithPlayer();
				}
				else{
					enableColWithPlayer();
				}
			}
			else if(!fpController.redPolarity){
				if(isBlue){
					disableColWithPlayer();
				}
				else{
					enableColWithPlayer();
				}	
			}	
		}			
	}	
	
	public void dealWithPlayer2(){
		if(fpController2){
			if(fpController2.redPolarity){
			
				if(isRed){
					disableColWithPlayer2();
				}
				else{
					enableColWithPlayer2();
				}
			}
			else if(!fpController2.redPolarity){
				if(isBlue){
					disableColWithPlayer2();	
				}
				else{
					enableColWithPlayer2();
				}	
			}	
		}			
	}

	public void lockActive() {		
		isActive = true;			
		if(barrierVisual){
			barrierVisual.enabled = true;
		}		
		collider.enabled = true;
		// Player passes straight after re-enabling, until the next Update applies the polarity
		// rule.
		Physics.IgnoreCollision(Player.GetComponent<Collider>(), collider);
		
		
		// Re-applies the colour rule to the pickups captured at Start.
		autoDisableCollisions();
	}
	
	public void lockInactive() {		
		isActive = false;			
		if(barrierVisual){
			barrierVisual.enabled = false;
		}
		// Hidden and non-colliding while inactive; Update skips player handling until lockActive
		// runs again.
		collider.enabled = false;
	}
	
	private void dampenVelocity(GameObject a){
		if(a.GetComponent<Rigidbody>() && a.GetComponent<canBeDampened>()){
			a.GetComponent<canBeDampened>().dampen();
		}
	}	
	
	
	/// <summary>
	/// Only objects with canTransferColour are checked. Matching colour strings pass, and anything
	/// else collides and is dropped if the player holds it.
	/// </summary>
	private void checkAllow(GameObject a){
		
		if(a.GetComponent<canTransferColour>()){
			
			if(isRed){
				
				// Colour names are matched exactly, as lowercase strings.
				if(a.GetComponent<canTransferColour>().colourToTransfer == "red"){
					if(gameObject.collider.enabled == true){
						Physics.IgnoreCollision(gameObject.GetComponent<Collider>(), a.GetComponent<Collider>(), true);							
					}					
				}
				else {
					if(gameObject.collider.enabled == true){
						Physics.IgnoreCollision(gameObject.GetComponent<Collider>(), a.GetComponent<Collider>(), false);
					}
					
					// A mismatched object touching or scanned by the barrier is dropped if it is the
					// one held.
					if(mainCamera.GetComponent<dragObjectCL>().objectHolding == a){
						mainCamera.GetComponent<dragObjectCL>().dropIfHolding();
					}
				}							
			}
			
			else if(isBlue){
			
				if(a.GetComponent<canTransferColour>().colourToTransfer == "blue"){
					Physics.IgnoreCollision(gameObject.GetComponent<Collider>(), a.GetComponent<Collider>(), true);							
				}
				else {
					if(collider.enabled == true){
						Physics.IgnoreCollision(gameObject.GetComponent<Collider>(), a.GetComponent<Collider>(), false);
					}
				
					if(mainCamera.GetComponent<dragObjectCL>().objectHolding == a){
						mainCamera.GetComponent<dragObjectCL>().dropIfHolding();
					}
				}
			}			
		}		
	}
}
