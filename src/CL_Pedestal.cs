/*
 * Keeps a cube on this pedestal while the pedestal is powered and parks it at a hide position
 * while unpowered. Start powers the pedestal once when forcedPower is set; otherwise Update
 * watches the sibling active component and acts only when its state differs from isActive.
 * Powering clears the cube's kinematic flag and calls resetCubePosition, which makes the player
 * let go of it, broadcasts reset messages to it and snaps it to cubePos. Unpowering moves it to
 * hidePosition and makes it kinematic so physics leaves it there.
 */
using UnityEngine;

public class CL_Pedestal : MonoBehaviour {

	
	public GameObject myCube;
	public bool autoPutOnPedestal = true;

	public Transform hidePosition;
	public Transform cubePos;

	public bool isActive;

	public Material activeMat;
	public Material inActiveMat;

	private active activeComp;
	public Renderer padVisual;

	public bool forcedPower;

	dragObjectCL dragObjectPlayer;


	void Start () {
		// Start reads this component's isActive only when forcedPower is false, so an object with
		// forcedPower set can run without it.
		activeComp = GetComponent<active>();

		findObjects();

		// A forced pedestal stays on: Update skips all syncing while forcedPower is set.
		if(forcedPower) //only runs once on way to go ahead and turn me on
		{
			isActive = true;

			if(autoPutOnPedestal)
			{
				putCubeOnPedestal();
			}
		}

		if(!isActive)
		{
			//hide the cube here
			hideMyCube();
		}
	}
	
	void showActiveMat(){
		padVisual.material = activeMat;
	}
	
	void showInactiveMat(){
		padVisual.material = inActiveMat;
	}


	/// <summary>
	/// Each lookup is optional; when no tagged hide object or camera drag component exists, the
	/// field keeps whatever the inspector assigned.
	/// </summary>
	void findObjects(){
		if(GameObject.FindGameObjectWithTag("hidePosition"))
		{
		 hidePosition = GameObject.FindGameObjectWithTag("hidePosition").transform;
		}

		if(Camera.main.GetComponent<dragObjectCL>())
		{
			dragObjectPlayer = Camera.main.GetComponent<dragObjectCL>();
		}
	}

	void hideMyCube()
	{
		myCube.transform.position = hidePosition.position;

		// The cube is made kinematic after the move so gravity and collisions cannot carry it away
		// from the hide point.
		myCube.rigidbody.isKinematic = true;
	}

	void putCubeOnPedestal()
	{
		// The flag is cleared before the reset so the zero velocity set at the end applies to a
		// dynamic body.
		myCube.rigidbody.isKinematic = false;

		resetCubePosition();





	}

	void resetCubePosition()
	{
		//if there's a player holding it's on the pedestal
		if(dragObjectPlayer.objectHolding == myCube)
		{
			dragObjectPlayer.dropIfHolding();
		}

		// Both broadcasts use DontRequireReceiver, so the cube's children may ignore either
		// message.
		myCube.BroadcastMessage("setOriginal",SendMessageOptions.DontRequireReceiver);
		myCube.BroadcastMessage("ExitCollider",SendMessageOptions.DontRequireReceiver);

		myCube.transform.position = cubePos.transform.position;

		myCube.rigidbody.velocity = Vector3.zero;


	}

	/// <summary>
	/// A reset request while unpowered does nothing, leaving the cube at the hide point.
	/// </summary>
	void resetButtonPressed(){

		if(isActive)
		{
			putCubeOnPedestal();
		}

	}
	
	void Update () {

		if(!forcedPower)
		{
						// Acts only on a change: for example, a switch from inactive to active
						// fires putCubeOnPedestal once, and later frames with both true do
						// nothing.
						if(activeComp.isActive == true && !isActive)
						{
								isActive = true;
								putCubeOnPedestal();
						}else if(activeComp.isActive == false && isActive)
						{
								isActive = false;
								hideMyCube();
						}
		}
	}
}
