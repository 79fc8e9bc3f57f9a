/*
 * Rotates this object's local rotation from look input, read from the right on-screen Joystick or
 * the "Mouse X" and "Mouse Y" axes depending on virtualControls. Each frame the input is added to
 * running yaw and pitch totals, each total is pushed into a history list, and the list's mean
 * becomes the applied angle, so the view eases toward the input instead of snapping. The result is
 * applied on top of originalRotation, captured in Start. findObjects copies the joysticks and
 * virtualControls from the Player's CL_FPSController, and enableMovement and disableMovement gate
 * Update.
 */
using UnityEngine;
using System.Collections.Generic;


	[AddComponentMenu("Camera-Control/Smooth Mouse Look")]
	public class SmoothMouseLook : MonoBehaviour {

	public bool virtualControls = false;
	public Joystick virtualLeftJoystick;
	public Joystick virtualRightJoystick;
	
	public GameObject Player;

	/// <summary>
	/// Radius, in stick units, below which the stick reads as centred.
	/// </summary>
	public float deadZone = 0.3f;
	public float virtualXSensitvity = 0.75f;
	public float virtualYSensitvity = 0.75f;

		/// <summary>
		/// Selects whether the component drives yaw (X), pitch (Y) or both.
		/// </summary>
		public enum RotationAxes { MouseXAndY = 0, MouseX = 1, MouseY = 2 }
		public RotationAxes axes = RotationAxes.MouseXAndY;
		public float sensitivityX = 15f;
		public float sensitivityY = 15f;

		/// <summary>
		/// Yaw totals are not clamped as they accumulate; only the averaged value is, after
		/// ClampAngle wraps it to within one turn.
		/// </summary>
		public float minimumX = -360f;
		public float maximumX = 360f;

		/// <summary>
		/// Pitch is clamped both as it accumulates and again after averaging.
		/// </summary>
		public float minimumY = -60f;
		public float maximumY = 60f;
		
		private float rotationX = 0f;
		private float rotationY = 0f;
		


		float rotAverageX = 0f;	
		float rotAverageY = 0f;	


		/// <summary>
		/// Histories of the running totals; their means are the angles actually applied.
		/// </summary>
		List<float> rotArrayX = new List<float>();
		List<float> rotArrayY = new List<float>();

	
		
		/// <summary>
		/// A list is trimmed once an add brings it to this length, so with 20 it keeps the last 19
		/// totals.
		/// </summary>
		public float frameCounter = 20f;

		Quaternion originalRotation;
		public Vector2 mouseSensitivity;
		public bool isEnabled = true;
		
	/// <summary>
	/// Must run before Update reads the joystick in virtual mode; it throws if no object tagged
	/// "Player" has a CL_FPSController.
	/// </summary>
	public void findObjects(){
	Player = GameObject.FindGameObjectWithTag("Player");
	virtualLeftJoystick = Player.GetComponent<CL_FPSController>().virtualLeftJoystick;
	virtualRightJoystick = Player.GetComponent<CL_FPSController>().virtualRightJoystick;
	virtualControls = Player.GetComponent<CL_FPSController>().virtualControls;
	
	
	
	if(virtualControls){
	mouseSensitivity = new Vector2(virtualXSensitvity,virtualYSensitvity);
	}
	
	}	
		
	public void enableMovement(){
	
	isEnabled = true;
	
	
	}
	
	public void disableMovement(){
	
	isEnabled = false;
	}	
	
	
	/// <summary>
	/// Returns the raw stick position, or zero when it lies inside the dead zone.
	/// </summary>
	Vector2 convertRawJoystickCoordinates( float x, float y, float deadzoneRadius ){
		
		Vector2 joystickVector = new Vector2(x,y);
		
		bool inDeadzone = testIfRawCoordinatesAreInDeadzone(x,y,deadzoneRadius);
		if(inDeadzone){
		joystickVector.x = 0.0f;
		joystickVector.y = 0.0f;
		}

		return joystickVector;
	}
	
	/// <summary>
	/// Compares the stick's distance from centre with the radius: (0.2, 0.2) has length about
	/// 0.283, under the default 0.3, so it counts as centred.
	/// </summary>
	bool testIfRawCoordinatesAreInDeadzone( float x, float y, float radius )
	{
	float hypoteneuse = Mathf.Sqrt((x*x)+(y*y));
 
  
		if(hypoteneuse < radius){
		return true;
		}else{
		return false;
		}
	}
	
	void doVirtualInput(){
	
	// The right on-screen stick turns the view; a push inside the dead zone counts as none.
	Vector2 stick = convertRawJoystickCoordinates(virtualRightJoystick.position.x, virtualRightJoystick.position.y, deadZone);
	//delta x
			if (axes == RotationAxes.MouseXAndY)
			{
				// Read the mouse input axis
				rotAverageY = 0f;
				rotAverageX = 0f;
				
				// A full push of 1 with sensitivity 15 adds 15 degrees per frame to the total.
				rotationY += stick.y * sensitivityY;		
				rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);
				rotationX += stick.x * sensitivityX;

				rotArrayY.Add(rotationY);
				rotArrayX.Add(rotationX);

				if (rotArrayY.Count >= frameCounter) {
					rotArrayY.RemoveAt(0);
				}
				if (rotArrayX.Count >= frameCounter) {
					rotArrayX.RemoveAt(0);
				}

				for(int j = 0; j < rotArrayY.Count; j++) {
					rotAverageY += rotArrayY[j];
				}
				for(int i = 0; i < rotArrayX.Count; i++) {
					rotAverageX += rotArrayX[i];
				}
				
				// Averages the kept totals: with totals 10, 20 and 30 the applied pitch is 20.
				rotAverageY /= rotArrayY.Count;
				rotAverageX /= rotArrayX.Count;

				rotAverageY = ClampAngle (rotAverageY, minimumY, maximumY);
				rotAverageX = ClampAngle (rotAverageX, minimumX, maximumX);				

				Quaternion xQuaternion = Quaternion.AngleAxis (rotAverageY, Vector3.left);
				Quaternion yQuaternion = Quaternion.AngleAxis (rotAverageX, Vector3.up);

				// Yaw is composed before pitch on top of the start orientation, so pitching does
				// not roll the view.
				transform.localRotation = originalRotation * yQuaternion * xQuaternion;
			}
			
			else if (axes == RotationAxes.MouseX)
			{
				rotAverageX = 0f;
			
				rotationX += stick.x * sensitivityX;
					


				rotArrayX.Add(rotationX);

				if (rotArrayX.Count >= frameCounter) {
					rotArrayX.RemoveAt(0);
				}
				for(int i = 0; i < rotArrayX.Count; i++) {
					rotAverageX += rotArrayX[i];
				}
				rotAverageX /= rotArrayX.Count;

				rotAverageX = ClampAngle (rotAverageX, minimumX, maximumX);

				Quaternion yQuaternion = Quaternion.AngleAxis (rotAverageX, Vector3.up);
				transform.localRotation = originalRotation * yQuaternion;
			}
			
			else{
				rotAverageY = 0f;
			
			rotationY += stick.y * sensitivityY;
			rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);

				rotArrayY.Add(rotationY);

				if (rotArrayY.Count >= frameCounter) {
					rotArrayY.RemoveAt(0);
				}
				for(int j = 0; j < rotArrayY.Count; j++) {
					rotAverageY += rotArrayY[j];
				}
				rotAverageY /= rotArrayY.Count;

				rotAverageY = ClampAngle (rotAverageY, minimumY, maximumY);

				Quaternion xQuaternion = Quaternion.AngleAxis (rotAverageY, Vector3.left);
				transform.localRotation = originalRotation * xQuaternion;
			}
	
	
	
	}
	
	void doKeyBoardInput(){
	
	
	//delta x
			if (axes == RotationAxes.MouseXAndY)
			{
				// Read the mouse input axis
				rotAverageY = 0f;
				rotAverageX = 0f;
				
				// Keyboard mode uses the same accumulate, trim and average steps, fed by the mouse
				// axes.
				rotationY += Input.GetAxis("Mouse Y") * sensitivityY;		
				rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);
				rotationX += Input.GetAxis("Mouse X") * sensitivityX;

				rotArrayY.Add(rotationY);
				rotArrayX.Add(rotationX);

				if (rotArrayY.Count >= frameCounter) {
					rotArrayY.RemoveAt(0);
				}
				if (rotArrayX.Count >= frameCounter) {
					rotArrayX.RemoveAt(0);
				}

				for(int j = 0; j < rotArrayY.Count; j++) {
					rotAverageY += rotArrayY[j];
				}
				for(int i = 0; i < rotArrayX.Count; i++) {
					rotAverageX += rotArrayX[i];
				}
				
				rotAverageY /= rotArrayY.Count;
				rotAverageX /= rotArrayX.Count;

				rotAverageY = ClampAngle (rotAverageY, minimumY, maximumY);
				rotAverageX = ClampAngle (rotAverageX, minimumX, maximumX);				

				Quaternion xQuaternion = Quaternion.AngleAxis (rotAverageY, Vector3.left);
				Quaternion yQuaternion = Quaternion.AngleAxis (rotAverageX, Vector3.up);

				transform.localRotation = originalRotation * yQuaternion * xQuaternion;
			}
			
			else if (axes == RotationAxes.MouseX)
			{
				rotAverageX = 0f;
			
				rotationX += Input.GetAxis("Mouse X") * sensitivityX;
					


				rotArrayX.Add(rotationX);

				if (rotArrayX.Count >= frameCounter) {
					rotArrayX.RemoveAt(0);
				}
				for(int i = 0; i < rotArrayX.Count; i++) {
					rotAverageX += rotArrayX[i];
				}
				rotAverageX /= rotArrayX.Count;

				rotAverageX = ClampAngle (rotAverageX, minimumX, maximumX);

				Quaternion yQuaternion = Quaternion.AngleAxis (rotAverageX, Vector3.up);
				transform.localRotation = originalRotation * yQuaternion;
			}
			
			else{
				rotAverageY = 0f;
			
			rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
			rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);

				rotArrayY.Add(rotationY);

				if (rotArrayY.Count >= frameCounter) {
					rotArrayY.RemoveAt(0);
				}
				for(int j = 0; j < rotArrayY.Count; j++) {
					rotAverageY += rotArrayY[j];
				}
				rotAverageY /= rotArrayY.Count;

				rotAverageY = ClampAngle (rotAverageY, minimumY, maximumY);

				Quaternion xQuaternion = Quaternion.AngleAxis (rotAverageY, Vector3.left);
				transform.localRotation = originalRotation * xQuaternion;
			}
	
	
	
	}
	
	

		void Update ()
		{
		
		
		
			// While disabled, rotation and histories freeze, so re-enabling resumes from the same
			// totals.
			if(isEnabled){
			
			///////////////////////////////////////////////IN GAME VIRTUAL CONTROLS
			if (virtualControls){
	
				doVirtualInput();

			}
			/////////////--------------------------------------------------/////////
			
			//////////////IN GAME KEYBOARD MODE ONLY/////////////
			if (!virtualControls)
			{
				doKeyBoardInput();


			}
			//////////
			
			}
		}
		
		void Start ()
		{
			// Make the rigid body not change rotation
	   		if (GetComponent<Rigidbody>())
				GetComponent<Rigidbody>().freezeRotation = true;
			originalRotation = transform.localRotation;
		}

	/// <summary>
	/// The % keeps the sign, so 370 becomes 10 and -370 becomes -10; the result is then clamped, so
	/// with minimumY -60 and maximumY 60 an average of 75 becomes 60.
	/// </summary>
	public static float ClampAngle (float angle, float min, float max)
		{


			angle = angle % 360;

			if ((angle >= -360F) && (angle <= 360F)) {
				if (angle < -360F) {
					angle += 360F;
				}
				if (angle > 360F) {
					angle -= 360F;
				}			
			}
			return Mathf.Clamp (angle, min, max);
		
		
			
		}

		
	}
