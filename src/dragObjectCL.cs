/*
 * Drives first-person picking up, carrying, throwing and dropping of physics objects. Each frame,
 * Update casts a ray from this object, or from oculusPos in VR mode, to find objectLookingAt and
 * to show cursors, highlights and description text. Input handlers call decideAction, which
 * activates interact objects, picks other objects up, or throws what is held. A held object floats
 * toward holdPos with gravity and rotation off and no collision with the Player, and is dropped if
 * it drifts too far away. amHolding, objectHolding and objectLookingAt are shared state that the
 * pick-up, throw and drop paths must keep in step.
 */
using UnityEngine;
using System.Collections;

public class dragObjectCL : MonoBehaviour {
	
	/// <summary>
	/// Fixed to the first Ouya controller; checkOuyaInput reads buttons from it.
	/// </summary>
	private const OuyaSDK.OuyaPlayer player=OuyaSDK.OuyaPlayer.player1;

	public Transform oculusPos;
	public GameObject oculusHoldPos;
	public bool oculusMode;
	public bool virtualControls;

	public string throwSound;
	public string dropSound;
	public string pickUpSound;

	public string debugText="nothing";

	public GUIText displayText;

	public bool pickUpButtonDown;
	public bool dropButtonDown;

	public float rayLength=10.0f;
	public float dragSpeed=1f;
	public float closeDragSpeed=.5f;
	public float throwForce=100f;
	/// <summary>
	/// Distance within which a held object counts as arrived: without contact it snaps onto
	/// holdPos, and in either case gotClose is set.
	/// </summary>
	public float rangeDistance=1f;
	/// <summary>
	/// Units per second a held object creeps toward holdPos while its isColliding component reports
	/// contact.
	/// </summary>
	public float clipSpeed=1f;
	/// <summary>
	/// Once gotClose is set, a held object farther than this from this transform is dropped.
	/// </summary>
	public float distanceBeforeDrop=5f;

	public bool enableFilthTarget;
	public bool enablePickup;

	public bool console;

	//INTERNAL STATE:
	public GameObject holdPos;
	/// <summary>
	/// Set by the raycast on frames when nothing is held; null when nothing usable is in view.
	/// </summary>
	public GameObject objectLookingAt=null;
	public GameObject objectHolding=null;
	/// <summary>
	/// The layer the held object had before pickUp moved it to layer 21; throw and drop put it
	/// back.
	/// </summary>
	public int objectHoldingLayer;
	public GameObject highlightObject;
	/// <summary>
	/// findObjects takes this from this object's parent.
	/// </summary>
	public GameObject Player = null;
	public GameObject lastHeldObject = null;

	//extra
	public TextMesh actionDisplay;
	public GameObject actionDisplayBar;
	public GameObject targetSphere;

	/// <summary>
	/// True from pickUp until throwObject or dropCurrentObject; while it is true the look raycast
	/// is skipped.
	/// </summary>
	public bool amHolding = false;
	public bool lockCursor = false;

	private bool isParented;

	/// <summary>
	/// Set once the held object first comes within rangeDistance of holdPos; only then can
	/// dropIfFarAway release it. Throw and drop clear it.
	/// </summary>
	private bool gotClose;

	private Vector3 posLookingAt;
	private Vector3 wallLookingAt;

	public GUIText actionDescribe;

	public int lookLayer=2;
	public int cubeLayer=8;
	public int playerLayer=2;
	public int guiLayer=23;
	public int targetFinder=20;
	
	public int lookMask;
	public int lookMask2;
	
	public Vector3 drawDir;

	private CL_HUDManager HUDManager;

	private GameObject crossHair;
	private GameObject cursor;
	private GameObject cursor2;

	private CL_FPSController fpsController;

	public bool canPickUp=true;

	// Use this for initialization
	void Start () {

		crossHair = GameObject.FindGameObjectWithTag("crosshair");
		cursor = GameObject.FindGameObjectWithTag("cursor");
		cursor2 = GameObject.FindGameObjectWithTag("cursor2");

		// The ray mask leaves out the lookLayer, playerLayer and targetFinder layers, plus layer
		// 18, which setLayer gives the Player, so the look ray passes through the Player object.
		// With the defaults 2, 2 and 20, it skips layers 2, 18 and 20 and keeps all others.
		lookMask= ~( (1<<lookLayer) | (1<<playerLayer) | (1<<targetFinder) | (1<<18));
		lookMask2= ~( (1<<lookLayer) | (1<<playerLayer) | (1<<targetFinder) | (1<<guiLayer)|(1<<cubeLayer));

		// Order matters here: findObjects sets Player, and both setLayer and the fpsController
		// lookup below need it.
		findObjects();
		checkDevice();
		hideMouseCursorLockScreen();
		setLayer();

		// Runs 0.25 s later through Invoke, so until then console and virtualControls keep their
		// inspector values.
		Invoke("checkConsole",.25f);

		fpsController=Player.GetComponent<CL_FPSController>();

		Screen.lockCursor=true;
	}

	public void setVRMode(){
		oculusMode=true;
		// In VR mode held objects float to oculusHoldPos, and throws follow oculusPos's forward
		// direction.
		holdPos=oculusHoldPos;
	}

	void setLayer(){
	
		Player.layer=18;

	}

	void checkConsole(){

		if(fpsController.console){
			console=true;
		}

		if(fpsController.virtualControls){
			virtualControls=true;
		}
	}

	void findObjects(){	

		if(GameObject.Find("actionDescribe")){
			actionDescribe=GameObject.Find("actionDescribe").GetComponent<GUIText>();
		}

		if(GameObject.FindGameObjectWithTag("HUDManager")){
			HUDManager=GameObject.FindGameObjectWithTag("HUDManager").GetComponent<CL_HUDManager>();
		}

		if(GameObject.FindGameObjectWithTag("displayText")){
			displayText=GameObject.FindGameObjectWithTag("displayText").GetComponent<GUIText>();
		}

		// This object must have a parent, and that parent is taken as the Player.
		Player=gameObject.transform.parent.gameObject;
		highlightObject=GameObject.FindWithTag("curHighlight");

	}	

	public void hideMouseCursorLockScreen(){
		
	}
	
	void checkDevice(){

		pcSettings();

	}
	
	void pcSettings(){	
		lockCursor = true;
	}
	
	/// <summary>
	/// While enableFilthTarget is on, a targetSphere is spawned at holdPos and pushed forward on
	/// every physics step.
	/// </summary>
	void FixedUpdate(){

		if(enableFilthTarget){

			throwTargetDetect();

		}

	}


	void dragObjectAndShowHighlight()
	{


			// Runs every frame while something is held: shows the highlight GUITexture and moves
			// the object toward holdPos.
			if(amHolding&&objectHolding){

				if(highlightObject){
					highlightObject.guiTexture.enabled=true;
				}

			dragObjectToHoldPos();	

			}

	}

	void checkAllInputs(){

		if(!fpsController.player1Controller)
		{

			checkMouseKeyBoardInput();
			
		}

	}

	public void pickUpButtonPressed(){
		decidePressed();

		if(enablePickup){
		}
	}

	/// <summary>
	/// Releasing BUTTON_U acts once if enablePickup is armed; decidePressed then clears it. Any
	/// frame without that release re-arms it through decideUnpressed. Releasing BUTTON_A drops the
	/// held object.
	/// </summary>
	void checkOuyaInput(){

		if(OuyaExampleCommon.GetButtonUp(OuyaSDK.KeyEnum.BUTTON_U, player)){

			if(enablePickup){
				decidePressed();
			}

		} else {

			decideUnpressed();

		}

		if(OuyaExampleCommon.GetButtonUp(OuyaSDK.KeyEnum.BUTTON_A, player)){

			dropPressed();

		}

	}


	void displayIdleText(string text){

		if(actionDisplay){

			actionDisplay.text=text;
			actionDisplayBar.renderer.enabled=true;
		}

	}

	void displayActionText(string text){
		if(actionDisplay){
			
			actionDisplay.text=text;
			actionDisplayBar.renderer.enabled=true;
		}
	
	}

	void displayNoText(){
		if(actionDisplay){

			actionDisplay.text=string.Empty;
		
		}
	}

	/// <summary>
	/// Shows the cursor for whichever player fpsController is flagged as; if neither flag is set,
	/// nothing is shown.
	/// </summary>
	public void showCanInteractCursor(){
		
		if(fpsController.player1){
			
			HUDManager.showP1Cursor();
			
		} else if(fpsController.player2){
			
			HUDManager.showP2Cursor();
			
		}
		
	}
	
	void stopCollidingWithPlayer(GameObject a){

		// Stops the held object from pushing against the Player; both objects need colliders.
		Physics.IgnoreCollision(a.collider,Player.collider,true);

	}
	
	void enableCollidingWithPlayer(GameObject a){

	}

	/// <summary>
	/// Chooses objectLookingAt from the hit's tag. Objects tagged character or interact are
	/// targeted directly. A trig collider stands in for its parent when the parent has pUp or is
	/// tagged interact. A textTablet only shows its text and leaves the target and cursor as they
	/// were. Any other hit clears the target and hides the cursor.
	/// </summary>
	void dealWithRaycastHit(RaycastHit hit){

			// Kept for grapple, which moves the Player toward this point.
			posLookingAt=hit.point;

			// The description text comes from the hit's actionDescribe component, and is cleared
			// when the hit has none.
			if(hit.collider.gameObject.GetComponent<actionDescribe>()){
				
				actionDescribe.text=hit.collider.gameObject.GetComponent<actionDescribe>().currentAction;
				
			} else {
				
				if(actionDescribe){
					
					actionDescribe.text=string.Empty;
					
				}
				
			}
	
			if(hit.collider.gameObject.tag=="character"){
				
				objectLookingAt=hit.collider.gameObject;
				showCanInteractCursor();
				
			}
			
			else if(hit.collider.gameObject.tag=="interact")
			{
				objectLookingAt=hit.collider.gameObject;

				showCanInteractCursor();
				
			}
			else if (hit.collider.gameObject.tag=="trig"){

				// A trig-tagged collider must have a parent. deathPickupTrigger retags its object
				// trig on iAmDead, so such colliders lead here, and the parent is what gets picked
				// up or activated.
				if (hit.collider.gameObject.transform.parent.gameObject.GetComponent<pUp>())
			{
				objectLookingAt=hit.collider.gameObject.transform.parent.gameObject;
				
				showCanInteractCursor();
				
			} else if(hit.collider.gameObject.transform.parent.gameObject.tag=="interact")
				
			{
				objectLookingAt=hit.collider.gameObject.transform.parent.gameObject;
				
				showCanInteractCursor();
				
				}

			else 
			{
					
				objectLookingAt=null;
					
				hideInteractCursor();
				
			}
				

			}
			else if (hit.collider.gameObject.tag=="textTablet"){
		 
				if(hit.collider.GetComponent<containsTextToBeRead>()){

					setDisplayText(hit.collider.GetComponent<containsTextToBeRead>().textToDisplay);
				}


			}
			
			else 
			{
			
				objectLookingAt=null;
				
				hideInteractCursor();
				
			}



	}

	/// <summary>
	/// Desktop look check; a miss clears the target and the description text and hides the cursor.
	/// </summary>
	void checkForValidObject(){
	
		RaycastHit hit;
		
		if (Physics.Raycast(gameObject.transform.position, gameObject.transform.forward, out hit,rayLength,lookMask))
		{

			dealWithRaycastHit(hit);

			}
		else 
		{
		
			objectLookingAt=null;
			
			if(actionDescribe){
			
				actionDescribe.text=string.Empty;
				
			}

			hideInteractCursor();

		}	
	}

	/// <summary>
	/// Same as checkForValidObject, but the ray is cast from oculusPos along its forward direction.
	/// </summary>
	void checkForValidObjectOculus(){
		
		RaycastHit hit;
		
		if (Physics.Raycast(oculusPos.transform.position, oculusPos.transform.forward, out hit,rayLength,lookMask))
		{
			
			dealWithRaycastHit(hit);
			
		}
		else 
		{
			
			objectLookingAt=null;
			
			if(actionDescribe){
				
				actionDescribe.text=string.Empty;
				
			}
			

			hideInteractCursor();
			
		}	
	}

	/// <summary>
	/// If the target's pUp reports isUp, its objActivatedBy is sent dropPressed, so the current
	/// holder lets go before this one takes the object.
	/// </summary>
	void makeOtherPlayerDrop(GameObject a){

	if(a.GetComponent<pUp>()&&a.GetComponent<pUp>().isUp){

			a.GetComponent<pUp>().objActivatedBy.SendMessage("dropPressed", SendMessageOptions.DontRequireReceiver);

		}

	}


	/// <summary>
	/// Does nothing while paused. With empty hands, an interact-tagged target is sent activate and
	/// any other target is picked up; with something held, it is thrown.
	/// </summary>
	void decideAction(){

		if(!HUDManager.isPaused){

		if( !amHolding )
		{

			if(objectLookingAt)
			{
				if(objectLookingAt.tag=="interact"){

					objectLookingAt.SendMessage("activate", SendMessageOptions.DontRequireReceiver);

				} else {

				makeOtherPlayerDrop(objectLookingAt);

				pickUp(objectLookingAt);

				}
			}

			} 
			
			else if(objectHolding) {
			

			// This branch belongs to the !amHolding test, so it runs whenever something is held.
			throwObject();
			
			
		}

		}

	}
	
	public void dropIfHolding(){

		if(amHolding){

			dropCurrentObject();

		}

	}


	
	void grapple()
	{
		//pushes to a point in the same direction as the object was looking. 
		Vector3 gotoPosition = new Vector3(posLookingAt.x, posLookingAt.y+2f, posLookingAt.z);
		iTween.MoveTo(Player, gotoPosition, 1);
		Player.transform.Translate(Player.transform.forward *1f);

	}
	
	
	
	void OnGUI()
	{
	
	}

public void setDisplayText(string a){
		if(displayText){
			displayText.text=a;
		}
	}

/// <summary>
/// Entry point for button presses from other scripts. It clears enablePickup, which decideUnpressed
/// sets again.
/// </summary>
public void decidePressed(){

		decideAction();
		hideMouseCursorLockScreen();
		enablePickup=false;
	
	}
	
	public void decideUnpressed(){
		enablePickup=true;
	}

/// <summary>
/// makeOtherPlayerDrop sends this method by name through SendMessage, so renaming it breaks that
/// path.
/// </summary>
public void dropPressed(){

		
		dropIfHolding();
		hideMouseCursorLockScreen();

	}

	/// <summary>
	/// Acts only when there is no console, no virtual controls and no pause. Left click runs
	/// decideAction, and right click drops.
	/// </summary>
	void checkMouseKeyBoardInput(){


		if(!console){

		if(!virtualControls){

		if(!HUDManager.isPaused){
		
		if (Input.GetKeyDown(KeyCode.Mouse0)&&enablePickup ){	
			
			decideAction();
			hideMouseCursorLockScreen();

			enablePickup=false;
			
		}		

		if (Input.GetKeyDown(KeyCode.Mouse0) ){	

			enablePickup=true;
	
				
			}


		if (Input.GetKeyDown(KeyCode.Mouse1) ){
	
			dropIfHolding();
			hideMouseCursorLockScreen();
			
		}

	}
	}
	}
	}

	/// <summary>
	/// Called each frame while the held object is beyond rangeDistance. iTween.MoveUpdate eases it
	/// toward holdPos's current position with a spring curve over 1 s, so it keeps following a
	/// moving holdPos.
	/// </summary>
	void newDragSystem(){

		objectHolding.rigidbody.useGravity=false;

				Hashtable moveHash=new Hashtable();

				moveHash.Add("position",holdPos.transform.position);
				moveHash.Add("time",1f);
				moveHash.Add("easetype",iTween.EaseType.spring);

				iTween.MoveUpdate(objectHolding,moveHash);

	}

	/// <summary>
	/// Velocity is zeroed each frame so only this code moves the held object. While in contact, as
	/// reported by its isColliding component (which every held object needs), it creeps toward
	/// holdPos at clipSpeed: 1 × 0.02 s gives 0.02 units in a 50 fps frame. Without contact it
	/// springs in through newDragSystem while farther than rangeDistance, and snaps onto holdPos
	/// once within it.
	/// </summary>
	void dragObjectToHoldPos(){	



			if(objectHolding.GetComponent<isColliding>().colliding){

				objectHolding.rigidbody.velocity=Vector3.zero;
	
					// CompareTo > 0 means strictly farther than rangeDistance; at exactly
					// rangeDistance the else branch runs and sets gotClose.
					if(Vector3.Distance(objectHolding.transform.position, holdPos.transform.position).CompareTo(rangeDistance) > 0)
					{
						objectHolding.transform.position=Vector3.MoveTowards(objectHolding.transform.position, holdPos.transform.position,clipSpeed*Time.deltaTime);
					} else {
				
					objectHolding.transform.position=Vector3.MoveTowards(objectHolding.transform.position, holdPos.transform.position,clipSpeed*Time.deltaTime);

					gotClose=true;

				}


			} else {


				objectHolding.rigidbody.velocity=Vector3.zero;

				if(Vector3.Distance(objectHolding.transform.position, holdPos.transform.position).CompareTo(rangeDistance) > 0)
				{

					newDragSystem();

					} else {

						objectHolding.transform.position=holdPos.transform.position;
						gotClose=true;

				}




			}
			


	}

	public void pickUp(GameObject a){

		amHolding = true;
		objectLookingAt = null;
		objectHolding = a;
		// Saved before the switch to layer 21 so throwObject and dropCurrentObject can put it
		// back.
		objectHoldingLayer=objectHolding.layer;
		objectHolding.layer=21;

		AudioController.Play(pickUpSound,objectHolding.transform);

		//actually easier to stop all colllision with player while holding - in any mode?
		stopCollidingWithPlayer(objectHolding);

		float extraLift=.1f;

		// Lifts the object 0.1 units, for example from y 1.0 to 1.1, just before gravity is turned
		// off.
		objectHolding.transform.position=new Vector3(objectHolding.transform.position.x,objectHolding.transform.position.y+extraLift,objectHolding.transform.position.z);

		objectHolding.rigidbody.useGravity=false;
		
		// Rotation is reset and then frozen so the object stays upright while carried.
		objectHolding.transform.rotation=Quaternion.identity;
		
		objectHolding.rigidbody.constraints = RigidbodyConstraints.FreezeRotation;


		if(objectHolding.GetComponent<pUp>()){	
			// Passes this GameObject to pUp; makeOtherPlayerDrop relies on pUp's objActivatedBy
			// and isUp to find a current holder.
			objectHolding.GetComponent<pUp>().activated(gameObject);

		}

		lastHeldObject=a;

	

	}

	/// <summary>
	/// Spawns a targetSphere at holdPos and pushes it forward with throwForce.
	/// </summary>
	void throwTargetDetect(){

		GameObject projectile=Instantiate (targetSphere, holdPos.transform.position, holdPos.transform.rotation) as GameObject;
		projectile.rigidbody.AddForce(holdPos.transform.forward*throwForce);
	}

	/// <summary>
	/// pUp is deactivated and the physics reset before the force is applied; afterwards the layer
	/// and the holding state are cleared.
	/// </summary>
	void throwObject(){

		AudioController.Play(throwSound,objectHolding.transform);
		enableCollidingWithPlayer(objectHolding);

		if(objectHolding.GetComponent<pUp>()){			
			objectHolding.GetComponent<pUp>().deActivated();
			
			
		}
		
	
		// Zeroing both velocities first means the throw starts from rest, so the force alone sets
		// its path. With throwForce 100 and mass 1, a 0.02 s physics step gives a velocity change
		// of 2 units per second.
		objectHolding.rigidbody.velocity=Vector3.zero;
		objectHolding.rigidbody.angularVelocity=Vector3.zero;
		objectHolding.rigidbody.constraints = RigidbodyConstraints.None;

	
		if(oculusMode){

			objectHolding.rigidbody.AddForce(oculusPos.transform.forward*throwForce);

		} else {

		objectHolding.rigidbody.AddForce(holdPos.transform.forward*throwForce);

		}

		objectHolding.rigidbody.useGravity=true;
		objectHolding.layer=objectHoldingLayer;
		objectHolding = null;	
		objectLookingAt = null;
		amHolding = false; 
		gotClose=false;

	}


	/// <summary>
	/// Gives the dropped object the carrier's velocity so it does not stop dead.
	/// </summary>
	void dropCurrentObject(){

		// Like a thrown object, a dropped one gets its saved layer back.
		AudioController.Play(dropSound);
		enableCollidingWithPlayer(objectHolding);

		if(objectHolding.GetComponent<pUp>()){
			objectHolding.GetComponent<pUp>().deActivated();
		}
		
		objectHolding.rigidbody.useGravity=true;
		objectHolding.rigidbody.constraints = RigidbodyConstraints.None;

		// If the Player has a parent with a Rigidbody, its velocity is used. Otherwise the
		// Player's CharacterController velocity is used, so the Player then needs that component.
		if(Player.transform.parent){
			
			if(objectHolding && objectHolding.rigidbody && Player.transform.parent.GetComponent< Rigidbody >()){
				
				objectHolding.rigidbody.velocity = Player.transform.parent.GetComponent< Rigidbody >().velocity;
				
			}
			
		} else {
			
			if(objectHolding && objectHolding.rigidbody){
				
				objectHolding.rigidbody.velocity=Player.GetComponent< CharacterController >().velocity;
				
			}
			
		}


		objectHolding.layer=objectHoldingLayer;
		objectHolding = null;
		objectLookingAt = null;
		amHolding = false;
		gotClose=false;
			
	}

		/// <summary>
		/// Works only after gotClose, so an object still being pulled in from beyond
		/// distanceBeforeDrop is not dropped at once. Distance is measured from this transform, 5
		/// units by default.
		/// </summary>
		void dropIfFarAway(){

				
			if( amHolding&&gotClose&&Vector3.Distance(objectHolding.transform.position, transform.position) > distanceBeforeDrop)
		{
		
		dropCurrentObject();

		}
		
	}

	/// <summary>
	/// Hides the cursor for whichever player fpsController is flagged as.
	/// </summary>
	void hideInteractCursor(){
		if(fpsController.player1){
			HUDManager.hideP1Cursor();
			
		} else if(fpsController.player2){
			
			HUDManager.hideP2Cursor();
		
		}
		
		
	}

	void hideCrosshair(){
		HUDManager.hideCrossHairs();
	}

	/// <summary>
	/// hasHighLight is used over pUp when an object has both. LateUpdate calls this only while
	/// objectLookingAt is set.
	/// </summary>
	public void showHighlightAll(){ 

		if(objectLookingAt.GetComponent<hasHighLight>()){
				objectLookingAt.GetComponent<hasHighLight>().showHighLight();
			} 	
			else if (objectLookingAt.GetComponent<pUp>()){
		objectLookingAt.GetComponent<pUp>().showHighlight();
			}

		}


	/// <summary>
	/// LateUpdate runs after every Update, so it highlights the target chosen by this frame's
	/// raycast.
	/// </summary>
	void LateUpdate(){

		if(objectLookingAt){

		showHighlightAll();

		}

	}


	// Update is called once per frame
	void Update () {

		// In VR mode the cursor and crosshair are hidden on every frame.
		if(oculusMode){

			hideInteractCursor();
			hideCrosshair();

		}

		// Clears any tablet text once nothing is targeted.
		if(!objectLookingAt){
		setDisplayText(string.Empty);
		}

		// Dragging and the distance drop run before the raycast. The raycast is skipped while
		// holding, so objectLookingAt stays null from pickUp until release.
		dragObjectAndShowHighlight();

		dropIfFarAway();
			
		if(!amHolding) {


			if(oculusMode){

			checkForValidObjectOculus();

			} else {

			checkForValidObject();
			}

		}

	}
}
