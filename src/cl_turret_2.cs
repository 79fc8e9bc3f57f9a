/*
 * A turret that sweeps back and forth while idle, fires bullets at a target it is told about, and
 * returns to its start pose after losing it. Other code drives it through notifyNewTarget, which
 * aims with LookAt and starts a repeating fire loop through Invoke, and notifyNoTarget, which
 * cancels the loop and schedules returnToIdle after waitBeforeIdle. The spotlight shows the state:
 * green idle, red firing, yellow cooling down. With staticFire the turret is switched off and
 * Update keeps firing at staticFirePosition. CancelInvoke clears every pending Invoke on this
 * component, so the fire loop and the cooldown timer cancel each other.
 */
using UnityEngine;


public class cl_turret_2 : MonoBehaviour {

	public bool isActive = false;
	
	public bool isStaticTurret = false;
	
	//used if the angle is randomly narrow.
	public bool forceDoubleAngle = false;
	public bool isFlipped = false;
	
	//debug var to which way it is facing if narrow angle is weird idk.
	public bool printOutYRotate = false;
	
	//sets player1, player2
	public GameObject player1;
	public GameObject player2;
	
	//bullet object deets
	public GameObject bulletToFire;
	public bool isShooting = false;
	public  bool inCoolDown = false;
	
	public bool lookRight = true;
	public bool isIdle = true;
	public Vector3 currentTargetPosition;
	public float rotateSpeed = 10.0f;
	public float rotateAngle = 0.3f;
	public float rotateAngle2 = 0.3f;
	public float fireSpeed = 1.0f;
	private Quaternion originalRotation;
	
	//timer setup
	public float waitBeforeIdle = 2f;
	public float alertTimer = 3f;
	public float moveSpeed = 5f;
	public float moveToNormalSpeed = 15f;
	
	//spotlight
	public Light spotLight;
	public Color myRed;
	
	//for stationary fire
	public bool staticFire;
	public Transform staticFirePosition;
	
	// Use this for initialization
	void Start () {
		//store rotation of whole turret for cooloff
		originalRotation = transform.rotation;
		
		//find player objects
		findObjects();
		
		//turn on or off
		if(isActive){
		turnMeOn();
		}else{
			turnMeOff();
		}
		
		// staticFire overrides isActive: turnMeOff hides the light and makes notifyNewTarget
		// ignore targets, while Update fires at the fixed position.
		if(staticFire){
			turnMeOff();
			currentTargetPosition = staticFirePosition.transform.position;
		}
	
	}
	
	private void findObjects(){
		//find players if they exist
		if(GameObject.FindGameObjectWithTag("Player")){
			player1 = GameObject.FindGameObjectWithTag("Player");
		}
		
		if(GameObject.FindGameObjectWithTag("Player2")){
			player2 = GameObject.FindGameObjectWithTag("Player2");
		}
	}
	
	/// <summary>
	/// Compares the rotation quaternion's y component, not degrees; for a pure yaw y is the sine of
	/// half the angle, so 0.3 is about 35 degrees either side.
	/// </summary>
	private void idleScan(){
	
		if(lookRight){
			transform.Rotate(Vector3.up * Time.deltaTime * rotateSpeed);
			if(printOutYRotate){
			print (transform.rotation.y);
			}
			
			if(transform.rotation.y > rotateAngle)
			{
				lookRight = false;
			}
			
			
		}else{
			transform.Rotate(-Vector3.up * Time.deltaTime * rotateSpeed);
			if(printOutYRotate){
			print (transform.rotation.y);
			}
			if(transform.rotation.y < -rotateAngle)
			{
				lookRight = true;
			}
			
			
		}
	}
	
	
	/// <summary>
	/// Turns right until the absolute y passes rotateAngle, then left until y drops below
	/// rotateAngle2, so the sweep need not be centred on zero.
	/// </summary>
	private void idleScanDoubleAngle(){
	
		if(lookRight){
			transform.Rotate(Vector3.up * Time.deltaTime * rotateSpeed);
			if(printOutYRotate){
			print (transform.rotation.y);
			}
			
			float currentY = transform.rotation.y;
			
			if(currentY < 0){
				currentY = -currentY;
			}
			
			if(currentY > rotateAngle)	
			{
				lookRight = false;
			}
			
			
		}else{
			transform.Rotate(-Vector3.up * Time.deltaTime * rotateSpeed);
			if(printOutYRotate){
			print (transform.rotation.y);
			}
			
			if(transform.rotation.y < rotateAngle2)	
			{
				lookRight = true;
			}
			
			
		}
	}
	
		/// <summary>
		/// Turns right until the absolute y falls below rotateAngle, then left until it exceeds
		/// rotateAngle2.
		/// </summary>
		private void idleScanDoubleAngleFlipped(){
	
		if(lookRight){
			transform.Rotate(Vector3.up * Time.deltaTime * rotateSpeed);
			if(printOutYRotate){
			print (transform.rotation.y);
			}
			
			float currentY = transform.rotation.y;
			
			if(currentY < 0){
				currentY = -currentY;
			}
			
			if(currentY < rotateAngle)	
			{
				lookRight = false;
			}
			
			
		}else{
			transform.Rotate(-Vector3.up * Time.deltaTime * rotateSpeed);
			if(printOutYRotate){
			print (transform.rotation.y);
			}
			
			float currentY = transform.rotation.y;
			
			if(currentY < 0){
				currentY = -currentY;
			}
	
			if(currentY > rotateAngle2)	
			{
				lookRight = true;
			}
			

		}

	}
	/// <summary>
	/// Bullets spawn only while isShooting; each is handed the target position through
	/// cl_rayBullet.takePlayerPosition.
	/// </summary>
	private void shootAtPosition(Vector3 position){
		if(isShooting)
		{
			GameObject bullet = Instantiate(bulletToFire,transform.position,Quaternion.identity) as GameObject;
			bullet.GetComponent<cl_rayBullet>().takePlayerPosition(position);
			AudioController.Play("CubeDestroy1",transform);
	
		}
	}
	
	/// <summary>
	/// Reschedules itself every fireSpeed seconds; only CancelInvoke stops the loop.
	/// </summary>
	private void shootAtCurrentTargetPosition(){
		isShooting = true;
		shootAtPosition(currentTargetPosition);
		
		//fire speed
		Invoke("shootAtCurrentTargetPosition",fireSpeed);
	}
	
	private void lookAtCurrentTargetPosition(){
		transform.LookAt(currentTargetPosition);
	}
	
	//all the shooting stuff starts here
	public void notifyNewTarget(Vector3 position){
		if(isActive)
		{
			// A new sighting during cooldown cancels the pending returnToIdle.
			if(inCoolDown){
				CancelInvoke();
				inCoolDown = false;
			}
			
			spotLightRed();
			isIdle = false;
			currentTargetPosition = position;
			lookAtCurrentTargetPosition();
			
			// The loop starts once; later calls only update currentTargetPosition, which the next
			// shot reads.
			if(!isShooting)
			{	
				shootAtCurrentTargetPosition();
			}
		}
	}
	
	public void notifyNoTarget(){
		// inCoolDown blocks repeat calls until returnToIdle or a new target clears it.
		if(!isIdle && isActive && !inCoolDown)
		{
			spotLightYellow();
			CancelInvoke();
			isShooting = false;
			inCoolDown = true;
			coolDown();
			
			
		}
	}
	public void coolDown(){
		Invoke("returnToIdle",waitBeforeIdle);
	}
	public void returnToIdle(){
		inCoolDown = false;
		// Restores the start rotation so idle scanning resumes from there.
		transform.rotation = originalRotation;
		
		isIdle = true;
		spotLightGreen();
	}
	

	
	private void spotLightRed(){
		spotLight.color = myRed;
	}
	
	private void spotLightGreen(){
		spotLight.color = Color.green;
	}
	
	private void spotLightYellow(){
		spotLight.color = Color.yellow;
	}
	
	public void lockActive(){
	
		turnMeOn();
	
	}
	
	
	public void lockInactive(){
		
		turnMeOff();
	
	
	}
	/// <summary>
	/// Clears every flag and pending Invoke so a later turnMeOn starts idle.
	/// </summary>
	public void turnMeOff(){
	isActive = false;
	CancelInvoke();
	spotLight.gameObject.SetActive(false);
	
	lookRight = true;
	isIdle = true;
	
	isShooting = false;
	inCoolDown = false;
	
	}

		public void turnMeOn(){
		isActive = true;
		spotLight.gameObject.SetActive(true);
		spotLightGreen();
		
		lookRight = true;
		isIdle = true;
		isShooting = false;
		inCoolDown = false;
		
		
	}
	
	
	// Update is called once per frame
	void Update () {
	
	// The loop starts once here; isShooting then stays true, so later frames do nothing.
	if(staticFire){
	if(isShooting == false){
	shootAtCurrentTargetPosition();
	}
	}else{
			if(isIdle && isActive)
			{
				if(forceDoubleAngle)
				{
					if(isFlipped){
					idleScanDoubleAngleFlipped();
					}else{
					
					idleScanDoubleAngle();
					}
				}
				else
				{
				idleScan();
				}
			}
	}
	
	
	}
}
