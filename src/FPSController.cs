/*
 * Turns aim input into yaw and pitch, runs a simple jump under gravity back down to the starting
 * height, and adds a breathing sway to the view every frame.
 */
using UnityEngine;

public class FPSController : MonoBehaviour {

	public float sensitivity = 90.0f;
	public float jumpSpeed = 5.0f;
	public float gravity = 9.8f;
	public float sway = 0.5f;
	float yaw, pitch, groundY, verticalSpeed;
	int breathing = 1;
	bool jumping;

	void Start () {
		// The height at Start is the floor that a jump lands back on.
		groundY = transform.position.y;
	}

	public void Aim (Vector2 aim) {
		yaw += aim.x * sensitivity;
		pitch -= aim.y * sensitivity;
	}

	public void Jump (bool jump) {
		if (jump && !jumping) {
			jumping = true;
			verticalSpeed = jumpSpeed;
		}
	}

	public void Holdbreath (int breath) {
		breathing = breath;
	}

	void Update () {
		if (jumping) {
			verticalSpeed -= gravity * Time.deltaTime;
			Vector3 position = transform.position;
			position.y += verticalSpeed * Time.deltaTime;
			if (position.y <= groundY) {
				position.y = groundY;
				jumping = false;
			}
			transform.position = position;
		}
		// breathing scales the sway, so Holdbreath(0) stops it; with sway 0.5 at Time.time = π/2,
		// Sin gives 1 and both pitch and yaw shift by 0.5°.
		float swing = breathing * sway * Mathf.Sin (Time.time);
		transform.rotation = Quaternion.Euler (pitch + swing, yaw + swing, 0);
	}
}
