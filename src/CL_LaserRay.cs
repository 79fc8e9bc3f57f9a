/*
 * Casts a ray each frame along this object's forward axis and kills what it hits by colour rules.
 * A green ray kills either player or any trig-tagged object. A red ray kills a player or trig
 * whose polarity is not red, and a blue ray kills one whose polarity is red. Kills are sent as a
 * die message broadcast to the player object or to the hit trigger's parent, and a sound plays on
 * every tagged hit.
 */
using UnityEngine;

public class CL_LaserRay : MonoBehaviour {

	public GameObject Player;
	public CL_FPSController FPSController;
	/// <summary>
	/// Overwritten to 20 in Start unless forceDistance is set.
	/// </summary>
	public float castDistance = 10f;
	public GameObject Player2;
	public CL_FPSController FPSController2;
	public bool isRed;
	public bool isBlue;
	public bool isGreen;
	public bool isActive = true;
	public bool showDebug;
	public bool forceDistance = false;
	public GameObject visual;
	/// <summary>
	/// Keeps the ray casting in Update even when isActive is false, and activates it at Start.
	/// </summary>
	public bool forceActive = false;
	void Start () 
	{
		// A Player-tagged object must exist, since its controller is read without a check; Player2
		// is optional.
		findObjects();
		if(!forceDistance)
		{
			castDistance = 20;
		}
		
		if(forceActive == true)
		{
			activateLasers();
		}
	}
	
	public void activateLasers()
	{
		isActive = true;
		if(visual)
		{
			visual.gameObject.SetActive(true);
		}
	}
	
	public void deactivateLasers()
	{
		isActive = false;
		if(visual)
		{
			visual.gameObject.SetActive(false);
		}
	}
	
	void findObjects()
	{
		Player = GameObject.FindGameObjectWithTag("Player");
		FPSController = Player.GetComponent<CL_FPSController>();
		Player2 = GameObject.FindGameObjectWithTag("Player2");
		if(Player2)
		{
			FPSController2 = Player2.GetComponent<CL_FPSController>();
		}
	}
	
	void castRay()
	{
		Ray laserRay = new Ray(transform.position,transform.forward);
		RaycastHit rayHit;
		
		// Only colliders within castDistance count, and the first hit decides, so any object in
		// front shields whatever lies behind it.
		if(Physics.Raycast(laserRay.origin,laserRay.direction,out rayHit,castDistance))
		{
			if(rayHit.collider.tag == "Player")
			{
				AudioController.Play("SamePolarityGate1",gameObject.transform);
				dealWithPlayer();
			}
			else if(rayHit.collider.tag == "Player2")
			{
				AudioController.Play("SamePolarityGate1",gameObject.transform);
				dealWithPlayer2();
			}
			else if(rayHit.collider.tag == "trig")
			{
				AudioController.Play("SamePolarityGate1",gameObject.transform);
				dealWithObject(rayHit.collider.gameObject);
			}
			
			if(showDebug)
			{
				Debug.DrawLine(transform.position,rayHit.point);
			}
		}
		Debug.DrawLine(transform.position,rayHit.point);
	}
	
	void dealWithPlayer2()
	{
		// Colour flags are checked in the order green, red, blue, so the first one set wins; with
		// none set, a hit does nothing.
		if(isGreen)
		{
			Player2.BroadcastMessage("die",SendMessageOptions.DontRequireReceiver);
			Debug.Log("say Die");
		}
		
		else if(isRed == true)
		{
			if(FPSController2.redPolarity == false)
			{
				Player2.BroadcastMessage("die",SendMessageOptions.DontRequireReceiver);
			}
		}
		
		else if(isBlue == true)
		{
			if(FPSController2.redPolarity == true)
			{
				Player2.BroadcastMessage("die",SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	void dealWithPlayer()
	{
		if(isGreen)
		{
			Player.BroadcastMessage("die",SendMessageOptions.DontRequireReceiver);
		}
		
		else if(isRed == true)
		{
			if(FPSController.redPolarity == false)
			{
				Player.BroadcastMessage("die",SendMessageOptions.DontRequireReceiver);
			}
		}
		
		else if(isBlue == true)
		{
			if(FPSController.redPolarity == true)
			{
				Player.BroadcastMessage("die",SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	void dealWithObject(GameObject hitObject)
	{
		if(isGreen)
		{
			// The die message goes to the trigger's parent, so a trig collider must have a parent
			// transform.
			hitObject.transform.parent.BroadcastMessage("die",SendMessageOptions.DontRequireReceiver);
		}
		
		else if(isRed == true && hitObject.GetComponent<CL_ColourTrigger>())
		{
			// Red and blue rays need a CL_ColourTrigger on the hit object; without one, only a
			// green ray kills it.
			if(hitObject.GetComponent<CL_ColourTrigger>().isRed == false)
			{
				hitObject.transform.parent.BroadcastMessage("die",SendMessageOptions.DontRequireReceiver);
			}
		}
		
		else if(isBlue == true && hitObject.GetComponent<CL_ColourTrigger>())
		{
			if(hitObject.GetComponent<CL_ColourTrigger>().isRed == true)
			{
				hitObject.transform.parent.BroadcastMessage("die",SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(isActive == true || forceActive == true)
		{
			castRay();
		}
	}
}
