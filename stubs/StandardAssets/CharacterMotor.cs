// Stand-in for Standard Assets CharacterMotor.js (UnityScript) as the game modified it (sprinting): moves the
// object's CharacterController by inputMoveDirection at its speed, applies gravity when not grounded, jumps.
using UnityEngine;

public class CharacterMotorMovement
{
	public float maxForwardSpeed = 6f;
	public float sprintSpeed = 10f;
	public float gravity = 20f;
	public float maxFallSpeed = 20f;
	public Vector3 velocity;
}

public class CharacterMotor : MonoBehaviour
{
	public bool canControl = true;
	public Vector3 inputMoveDirection = Vector3.zero;
	public bool inputJump;
	public bool sprinting;
	public bool grounded = true;
	public float jumpHeight = 1f;
	public CharacterMotorMovement movement = new CharacterMotorMovement();
	Vector3 pushed;

	void Update()
	{
		CharacterController controller = GetComponent<CharacterController>();
		if (!controller) return;
		Vector3 v = movement.velocity;
		float speed = sprinting ? movement.sprintSpeed : movement.maxForwardSpeed;
		Vector3 walk = canControl ? inputMoveDirection * speed : Vector3.zero;
		// Speed changes at once here, whereas the Standard Assets motor accelerates towards it
		// within its ground and air acceleration limits.
		v = new Vector3(walk.x + pushed.x, v.y, walk.z + pushed.z);
		if (grounded && canControl && inputJump) { v.y = Mathf.Sqrt(2f * jumpHeight * movement.gravity); grounded = false; }
		else if (!grounded) v.y = Mathf.Max(v.y - movement.gravity * Time.deltaTime, -movement.maxFallSpeed);
		else v.y = Mathf.Min(v.y, 0f) - movement.gravity * Time.deltaTime;
		controller.Move(v * Time.deltaTime);
		grounded = controller.isGrounded;
		if (grounded && v.y < 0f) { v.y = 0f; pushed = Vector3.zero; }
		movement.velocity = v;
	}

	public void SetVelocity(Vector3 velocity)
	{
		grounded = false;
		movement.velocity = velocity;
		pushed = new Vector3(velocity.x, 0f, velocity.z);
	}
}
