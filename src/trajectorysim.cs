/*
 * Draws a debug arc each frame for a launch along the main camera's forward axis at speed 800.
 * That velocity is captured once in Start.
 */
using UnityEngine;

public class trajectorySim : MonoBehaviour {

	Vector3 setVelocity;
	
	public GameObject mainCamera;
	dragObjectCL dragObj;
	
	
	// Use this for initialization
	public void Start () {
		mainCamera = Camera.main.gameObject;
		dragObj = mainCamera.GetComponent<dragObjectCL>();
		
		setVelocity = mainCamera.transform.forward * 800;
		
	}
	

	
	public void PlotTrajectory (Vector3 start, Vector3 startVelocity, float timestep, float maxTime)
	{
		Vector3 prev = start;
		// Steps continue until t exceeds maxTime or a segment hits a collider; at 60 frames per
		// second, Update's one second gives about 60 segments.
		for (int i = 1; ; ++i)
		{
			float t = timestep * i;
			if (t > maxTime) break;
			Vector3 pos = PlotTrajectoryAtTime(start, startVelocity, t);
			if (Physics.Linecast(prev, pos))
				break;
			Debug.DrawLine(prev, pos, Color.red);
			prev = pos;
		}
	}
	
	public Vector3 PlotTrajectoryAtTime (Vector3 start, Vector3 startVelocity, float time)
	{
		// With velocity (0,0,800), t of 0.5 and gravity (0,−9.81,0), the point is offset by
		// (0,−1.23,400).
		return start + startVelocity * time + Physics.gravity * time * time * 0.5f;
	}

	// Update is called once per frame
	void Update () 
	{
		PlotTrajectory(transform.position, setVelocity, Time.deltaTime, 1);
	}
}
