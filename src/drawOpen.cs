/*
 * An interaction that slides parentToPull between its start point and a point pullOutAmount units
 * further along world x, toggling on each Trigger. init builds two marker objects, origin at the
 * start pose and target offset along x, under parentToPull's parent. Trigger stops any running
 * iTween on the drawer before moving it, so a reversal mid-slide starts from where the drawer is,
 * and it switches the actionDescribe text to match.
 */
using UnityEngine;

public class drawOpen : canInteract {

	public bool isOpen;

	public GameObject parentToPull;


	private GameObject origin;
	private GameObject target;

	public float pullOutAmount=90;
	public float pullTime=1f;

	// Use this for initialization

	public override void init(){
		createOriginAndTarget();
	}

	public void createOriginAndTarget(){

		origin=new GameObject("origin");
		target=new GameObject("target");

		origin.transform.position=parentToPull.transform.position;
		origin.transform.rotation=parentToPull.transform.rotation;

		// The offset is along world x: a start x of 2 with pullOutAmount 90 gives a target x of
		// 92.
		target.transform.position=new Vector3(origin.transform.position.x+pullOutAmount,origin.transform.position.y,origin.transform.position.z);

		// Parenting the markers to the drawer's parent keeps them with the cabinet if it moves.
		origin.transform.parent=parentToPull.transform.parent;
		target.transform.parent=parentToPull.transform.parent;

	}

	public override void Trigger(){

		if(!isOpen){
			
			iTween.Stop(parentToPull);
			iTween.MoveTo(parentToPull,target.transform.position,pullTime);

			isOpen=true;
			
			if(GetComponent<actionDescribe>()){
				GetComponent<actionDescribe>().setStateActive();
			}

		} else {

			iTween.Stop(parentToPull);

			iTween.MoveTo(parentToPull,origin.transform.position,pullTime);

			isOpen=false;

			if(GetComponent<actionDescribe>()){
				GetComponent<actionDescribe>().setDefault();
			}
			
		}

	}

}
