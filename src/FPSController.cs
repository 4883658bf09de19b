using UnityEngine;

/// <summary>
/// Moves the player for FPSInputController: Aim turns it, Move walks it level in its own frame, and
/// Jump lifts it off the ground, to which gravity brings it back at the height it started from.
/// </summary>
public class FPSController : MonoBehaviour {

	// Degrees turned per pixel of drag.
	public float AimSpeed = 0.2f;
	public float MaxPitch = 80;
	// Units per second.
	public float Speed = 5;
	public float JumpSpeed = 8;
	public float Gravity = 20;

	float yaw;
	float pitch;
	float ground;
	float upSpeed;

	void Start () {
		ground = transform.position.y;
	}

	void Update () {
		Vector3 position = transform.position;
		if (position.y <= ground && upSpeed <= 0)
			return;
		upSpeed -= Gravity * Time.deltaTime;
		position.y += upSpeed * Time.deltaTime;
		if (position.y <= ground) {
			position.y = ground;
			upSpeed = 0;
		}
		transform.position = position;
	}

	public void Aim (Vector2 axis) {
		yaw += axis.x * AimSpeed;
		pitch = Mathf.Clamp(pitch - axis.y * AimSpeed, -MaxPitch, MaxPitch);
		transform.rotation = Quaternion.Euler(pitch, yaw, 0);
	}

	// x is to the right, z ahead.
	public void Move (Vector3 direction) {
		transform.position += Quaternion.Euler(0, yaw, 0) * direction * Speed * Time.deltaTime;
	}

	public void Jump (bool jump) {
		if (jump && transform.position.y <= ground)
			upSpeed = JumpSpeed;
	}
}
