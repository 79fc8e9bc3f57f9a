/*
 * On any collision, plays one of three named sound effects, picked at random, at this object's
 * transform with the shared volume.
 */
using UnityEngine;

public class playRandomSFX : MonoBehaviour {

	public string Fx1;
	public string fx2;
	public string fx3;
	
	public float volume = 0.5f;

	// Use this for initialization
	void Start () {
	
	}

	void OnCollisionEnter(){playRandomEffect();}
	
	void playRandomEffect()
	{
		
		
		int myRnd;
		
		// The integer overload excludes the upper bound, so myRnd is 0, 1 or 2 with equal chance.
		myRnd = Random.Range(0,3);
		
		if(myRnd == 0)
		{
			AudioController.Play(Fx1, transform, volume, 0, 0);
			
		} else if (myRnd == 1)
		{
			AudioController.Play(fx2, transform, volume, 0, 0);
		}else if (myRnd == 2)

		{
			AudioController.Play(fx3, transform, volume, 0, 0);
		}
		
		
		
		
		
		
	}

	// Update is called once per frame
	void Update () {
	
	}
}
