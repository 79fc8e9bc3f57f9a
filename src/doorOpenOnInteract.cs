using UnityEngine;

public class doorOpenOnInteract : canInteract {

	public bool isOpen;

	public GameObject pivotToRotate;

	public float rotateAmount=90;
	public float rotateSpeed=1f;

	/// <summary>
	/// Each interaction flips the door state and rotates by the same amount in the opposite
	/// direction, so repeated use brings it back to its start angle. rotateAmount is in degrees;
	/// iTween's RotateBy counts whole turns.
	/// </summary>
	public override void Trigger(){
		
		if(!isOpen){
			if(GetComponent<actionDescribe>()){
				GetComponent<actionDescribe>().setStateActive();
			}

			iTween.RotateBy(pivotToRotate,new Vector3(0,rotateAmount/360f,0),rotateSpeed);
			isOpen=true;

		} else {
			if(GetComponent<actionDescribe>()){
				GetComponent<actionDescribe>().setDefault();
			}

			iTween.RotateBy(pivotToRotate,new Vector3(0,-rotateAmount/360f,0),rotateSpeed);
			isOpen=false;
		}


	}

}
