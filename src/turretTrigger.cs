/*
 * Picks a turret target from up to two tagged objects by their distance from this trigger, and
 * reports the choice to the turret on every frame.
 */
using UnityEngine;

public class turretTrigger : MonoBehaviour {

	public Transform currentTarget;
	public Transform dummyObj;
	public Transform target1;
	public Transform target2;
	
	public cl_turret_2 m_newTurretRotate;
	
	public string target1Tag = "";
	public string target2Tag = "";
	
	public float radius = 6.5f;
	
	// Use this for initialization
	void Start ()
	{
		if (GameObject.FindGameObjectWithTag(target1Tag))
		{
			target1 = GameObject.FindGameObjectWithTag(target1Tag).transform;
		}
		// An empty target2Tag leaves target2 unset, so the turret works with a single target.
		if (target2Tag != "" && GameObject.FindGameObjectWithTag(target2Tag))
		{
			target2 = GameObject.FindGameObjectWithTag(target2Tag).transform;
		}
		
		currentTarget = dummyObj;
		// The radius comes from the x scale, replacing the Inspector value: a scale of 13 gives
		// 6.5.
		radius = transform.localScale.x / 2;
	}
	
	void checkObjectsRange()
	{
		if (target1 && Vector3.Distance(transform.position, target1.transform.position) <= radius)
		{
			currentTarget = target1;
			m_newTurretRotate.notifyNewTarget(currentTarget.transform.position);
		}
		
		// This is checked after target1, so when both are in range target2 wins, and the turret is
		// notified twice that frame.
		if (target2 && Vector3.Distance(transform.position, target2.transform.position) <= radius)
		{
			currentTarget = target2;
			m_newTurretRotate.notifyNewTarget(currentTarget.transform.position);
		}
		
		// The reset to dummyObj happens only when both targets exist and both are beyond radius.
		if (target1 && target2 && Vector3.Distance(transform.position, target1.transform.position) > radius && Vector3.Distance(transform.position, target2.transform.position) > radius)
		{
			currentTarget = dummyObj;
			m_newTurretRotate.notifyNoTarget();
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		checkObjectsRange();
	}
}
