/*
 * Plays named clips on the assigned limb transforms for walking and for raising or lowering the
 * arms to shoot.
 */
using UnityEngine;

public class animationController : MonoBehaviour {
	
	public Transform leftLeg;
	public Transform rightLeg;
	
	public Transform leftArm;
	public Transform rightArm;

	// Use this for initialization
	void Start () {
	
	}
	
	public void playWalkAnimation()
	{
		leftLeg.animation.Play("walkAnimationReverse");
		rightLeg.animation.Play("walkAnimation");
	}
	
	
	public void playAttackAnimations()
	{
		leftArm.animation["leftArmUpToShoot"].speed = 1;
		// Starts the raise clip one second in rather than at its beginning.
		leftArm.animation["leftArmUpToShoot"].time = 1;
		leftArm.animation.Play("leftArmUpToShoot");
		
		rightArm.animation["rightArmUpToShoot"].speed = 1;
		rightArm.animation["rightArmUpToShoot"].time = 1;
		rightArm.animation.Play("rightArmUpToShoot");
	}
	
	public void stopAttackAnimations()
	{
		// Playing the same clip at speed -1 from its end runs it backward, lowering the arms.
		leftArm.animation["leftArmUpToShoot"].speed = -1;
		leftArm.animation["leftArmUpToShoot"].time = leftArm.animation["leftArmUpToShoot"].length;
		leftArm.animation.Play("leftArmUpToShoot");
		
		rightArm.animation["rightArmUpToShoot"].speed = -1;
		rightArm.animation["rightArmUpToShoot"].time = rightArm.animation["rightArmUpToShoot"].length;
		rightArm.animation.Play("rightArmUpToShoot");
	}	
	
	
	public void stopWalkAnimation()
	{
		leftLeg.animation.Stop();
		// Stopping leaves the legs mid-swing, so each leg is snapped to this object's world
		// rotation.
		leftLeg.transform.rotation = transform.rotation;
		
		
		rightLeg.animation.Stop();
		rightLeg.transform.rotation = transform.rotation;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
