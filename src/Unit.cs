using UnityEngine;

/// <summary>
/// A unit that walks on a CharacterController. Subclasses set move (a direction), jump and running
/// each frame, then call base.Update.
/// </summary>
public class Unit : MonoBehaviour {

	public float turnSpeed = 90.0f;
	public float walkSpeed = 2.0f;
	public float runSpeed = 5.0f;
	public float jumpSpeed = 5.0f;
	public float gravity = 15.0f;

	protected Vector3 move;
	protected bool jump;
	protected bool running;
	protected CharacterController control;

	float fallSpeed;

	public virtual void Start () {
		control = GetComponent<CharacterController>();
	}

	public virtual void Update () {
		Vector3 motion = move * (running ? runSpeed : walkSpeed);

		if (control.isGrounded) {
			fallSpeed = 0;
			if (jump) {
				fallSpeed = jumpSpeed;
			}
		}
		jump = false;
		fallSpeed -= gravity * Time.deltaTime;
		motion.y = fallSpeed;

		control.Move(motion * Time.deltaTime);
	}
}
