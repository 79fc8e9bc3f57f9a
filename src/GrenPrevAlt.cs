/*
 * Draws a preview of a thrown arc as a chain of marker objects that follow the camera's pitch.
 * Start builds the markers once, and Update moves them each frame, so Update relies on the arrays
 * that Start fills. Both turn pitch into a launch angle, find where an arc at initSpeed falls
 * height below the launch point, and lay markers along the matching parabola in this object's
 * local space. Each marker's PrevUnitRaycast gets the angle, speed and sideways slope it needs.
 */
using UnityEngine;

/// <summary>
/// Per-marker arc data, hidden from the Inspector and filled in by GrenPrevAlt.
/// </summary>
[System.Serializable]
public class UnitInfo
{
	[HideInInspector]
	public float angle;
	[HideInInspector]
	public float vel;
	[HideInInspector]
	public int no;
	[HideInInspector]
	public float xVect;
}

public class GrenPrevAlt : MonoBehaviour
{
	public Transform cam, prevUnit;
	public Rigidbody grenade;
	
	private float height = 1, distance;
	private Vector2[] groundPos;
	private int partNo = 100;
	private float newVel, g = 9.81f;
	private float[] ratio;
	private Transform[,] inst;
	
	private float initSpeed = 25, radius = 0.1f;
	private int groundRes = 1;
	
	private float angle;
		
	void Start ()
	{
		float rad = 2 * Mathf.PI / groundRes;
		groundPos = new Vector2[groundRes];
		ratio = new float[groundRes];
		inst = new Transform[groundRes,partNo*3];
		
		// Maps camera pitch in degrees to radians with upward positive.
		float pitch = cam.eulerAngles.x;
		if (pitch >= 360) angle = Mathf.Deg2Rad * Mathf.Abs(pitch - 360);
		else angle = -Mathf.Deg2Rad * pitch;
		
		// Positive root of height + x·tan(a) − k·x²/2 = 0, where k = g/(cos(a)·initSpeed)²; at
		// angle 0, k is about 0.0157 and distance is about 11.3.
		distance = (Mathf.Tan(angle) + Mathf.Sqrt(Mathf.Pow(Mathf.Tan(angle), 2) + height*2*(g/Mathf.Pow(Mathf.Cos(angle)*initSpeed, 2)))) / (g/Mathf.Pow(Mathf.Cos(angle)*initSpeed, 2));		

		for (int i = 0; i < groundRes; i++)
		{
			float rad1 = i * rad;
			groundPos[i] = new Vector2(radius * Mathf.Cos(rad1), radius * Mathf.Sin(rad1));
			
			float xpos = distance + groundPos[i].y;
			// Speed that lands exactly at xpos; when height + xpos·tan(angle) is negative no real
			// speed exists, so initSpeed is used instead.
			float velMin = height + xpos * Mathf.Tan(angle) >= 0 ? Mathf.Sqrt(g * Mathf.Pow(xpos / Mathf.Cos(angle),2) / (2 * (height + xpos * Mathf.Tan(angle)))) : initSpeed;
			
			ratio[i] = groundPos[i].x/xpos;
			
			for (int j = 0; j < partNo*3; j++)
			{
				// j runs up to 299, so the markers span from 0 to just under three times xpos
				// ahead.
				float h = xpos * j / partNo;
				float v = -g * Mathf.Pow(h, 2) / (2 * Mathf.Pow(Mathf.Cos(angle) * velMin, 2)) + Mathf.Tan(angle) * h;
				float v2 = ratio[i] * h;
				Vector3 pos = transform.TransformPoint(new Vector3(v2, v, h));

				inst[i,j] = Instantiate(prevUnit, pos, transform.rotation) as Transform;
				inst[i,j].transform.parent = transform;
				
				PrevUnitRaycast info = inst[i,j].GetComponent<PrevUnitRaycast>();
				info.unitInfo.angle = angle;
				info.unitInfo.vel = velMin;
				info.unitInfo.xVect = ratio[i];
				info.unitInfo.no = i;
			}
		}
	}
	
	void Update ()
	{
		float pitch = cam.eulerAngles.x;
		// A pitch of 295 or more means looking upward: 330 gives an angle of +30° in radians,
		// while 20 gives −20°.
		if (pitch >= 295) angle = Mathf.Deg2Rad * Mathf.Abs(pitch - 360);
		else angle = -Mathf.Deg2Rad * pitch;
		
		distance = (Mathf.Tan(angle) + Mathf.Sqrt(Mathf.Pow(Mathf.Tan(angle), 2) + height*2*(g/Mathf.Pow(Mathf.Cos(angle)*initSpeed, 2)))) / (g/Mathf.Pow(Mathf.Cos(angle)*initSpeed, 2));
			
		for (int i = 0; i < groundRes; i++)
		{
			float xpos = distance + groundPos[i].y < 0 ? -(distance + groundPos[i].y) : distance + groundPos[i].y;
			float velMin = height + xpos * Mathf.Tan(angle) >= 0 ? Mathf.Sqrt(g * Mathf.Pow(xpos / Mathf.Cos(angle),2) / (2 * (height + xpos * Mathf.Tan(angle)))) : initSpeed;

			ratio[i] = groundPos[i].x/xpos;
			
			for (int j = 0; j < partNo*3; j++)
			{
				float h = xpos * j / partNo;
				float v = -g * Mathf.Pow(h, 2) / (2 * Mathf.Pow(Mathf.Cos(angle) * velMin, 2)) + Mathf.Tan(angle) * h;
				float v2 = ratio[i] * h;
				Vector3 pos = transform.TransformPoint(new Vector3(v2, v, h));
				
				inst[i,j].position = pos;
				
				PrevUnitRaycast info = inst[i,j].GetComponent<PrevUnitRaycast>();
				info.unitInfo.xVect = ratio[i];
				info.unitInfo.angle = angle;
				info.unitInfo.vel = velMin;
			}
		}
	}
}
