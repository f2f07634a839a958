// Stand-ins for two Standard Assets scripts: CharacterMotor (gravity and the jump, on the object's
// CharacterController) and SmoothFollow (a camera that follows its target).
using UnityEngine;

public class CharacterMotorMovement
{
	public float gravity = 10f;
}

public class CharacterMotor : MonoBehaviour
{
	public bool inputJump;
	public CharacterMotorMovement movement = new CharacterMotorMovement ();
	/// <summary>How high a jump lifts, in units.</summary>
	public float jumpHeight = 1f;
	float verticalSpeed;
	CharacterController controller;

	void Start ()
	{
		controller = GetComponent<CharacterController> ();
	}

	void Update ()
	{
		if (controller.isGrounded && inputJump && verticalSpeed <= 0f)
			verticalSpeed = Mathf.Sqrt (2f * jumpHeight * movement.gravity);
		else if (controller.isGrounded && verticalSpeed < 0f)
			verticalSpeed = 0f;
		verticalSpeed -= movement.gravity * Time.deltaTime;
		controller.Move (Vector3.up * verticalSpeed * Time.deltaTime);
	}
}

public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	public float distance = 10f;
	public float height = 5f;

	void LateUpdate ()
	{
		if (!target)
			return;
		Quaternion turn = Quaternion.Euler (0, target.eulerAngles.y, 0);
		transform.position = target.position - turn * Vector3.forward * distance + Vector3.up * height;
		transform.LookAt (target);
	}
}
