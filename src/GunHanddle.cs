/*
 * Casts a ray along the player's facing, hands the nearest hit target the bullet and a hit sound
 * at the hit point, and toggles the camera between its starting and zoomed field of view.
 */
using UnityEngine;

public class GunHanddle : MonoBehaviour {

	public static int BombLeft = 3;
	public AS_Bullet bullet;
	public float zoomFieldOfView = 20.0f;
	float normalFieldOfView;
	bool zoomed;

	void Start () {
		normalFieldOfView = camera.fieldOfView;
	}

	public void Shoot () {
		RaycastHit hit;
		if (Physics.Raycast (transform.position, transform.forward, out hit)) {
			AS_BulletHiter hiter = hit.collider.GetComponent<AS_BulletHiter> ();
			if (hiter != null) {
				hiter.OnHit (hit, bullet);
				hiter.AddAudio (hit.point);
			}
		}
	}

	public void Zoom () {
		zoomed = !zoomed;
		camera.fieldOfView = zoomed ? zoomFieldOfView : normalFieldOfView;
	}
}
