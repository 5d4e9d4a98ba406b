/*
 * Moves a CharacterController every physics step from the input axes, with jumping and gravity;
 * new horizontal input is only read while the previous move touched ground.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(CharacterController))]
public class FPSWalker : MonoBehaviour
{
	public FPSWalker()
	{
		speed = 6f;
		jumpSpeed = 8f;
		gravity = 20f;
		moveDirection = Vector3.zero;
	}

	public float speed;

	public float jumpSpeed;

	public float gravity;

	private Vector3 moveDirection;

	private bool grounded;

	public virtual void FixedUpdate()
	{
		if (grounded)
		{
			moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0f, Input.GetAxis("Vertical"));
			moveDirection = this.transform.TransformDirection(moveDirection);
			moveDirection *= speed;
			if (Input.GetButton("Jump"))
				moveDirection.y = jumpSpeed;
		}
		// Airborne, moveDirection carries over, so y falls by gravity*dt each step: jumping at 8
		// with 20 gravity and 0.02 s steps gives 7.6, then 7.2.
		moveDirection.y -= gravity * Time.deltaTime;
		CollisionFlags collisionFlags = GetComponent<CharacterController>().Move(moveDirection * Time.deltaTime);
		grounded = (collisionFlags & CollisionFlags.Below) != 0;
	}

	public virtual void Main()  {}
}
