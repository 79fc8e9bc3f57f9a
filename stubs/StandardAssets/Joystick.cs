// Stand-in for Standard Assets (Mobile) Joystick.js, a touch thumb-stick: the host sets position and isEnabled.
using UnityEngine;

public class Joystick : MonoBehaviour
{
	public Vector2 position;
	public bool isEnabled = true;
}
