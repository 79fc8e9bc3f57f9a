/*
 * Swings this object's local yaw as a sine of amplitude _Angle degrees while isOn; one full swing
 * takes 2π × _Period seconds, about 6.28 s for a _Period of 1.
 */
using UnityEngine;

public class rotator : MonoBehaviour {

	public float _Angle;
	public float _Period;
	public bool isOn = true;
	
	float _Time = 0f;
	
	public void theThing(){


		_Time += Time.deltaTime;
		// _Time only advances while isOn, so turning it off pauses the swing where it is.
		float sinValue = Mathf.Sin( _Time / _Period );
		
		transform.localRotation = Quaternion.Euler(
			new Vector3( 0f, sinValue * _Angle, 0f ) );
			
			}
	
		void Update () {
			if(isOn){
			theThing();
			}
		
		}
}
