/*
 * Answers touch queries for one screen rectangle: whether a touch is inside it, that touch's
 * movement, or its offset from the rectangle's center, optionally scaled by screen size.
 */
using UnityEngine;

public class TouchScreenVal {

	public Rect AreaTouch;

	public TouchScreenVal (Rect area) {
		AreaTouch = area;
	}

	/// <summary>
	/// Only the first touch inside counts; touches are y-up, so y is flipped before testing the
	/// y-down area.
	/// </summary>
	bool Inside (out Touch inside) {
		foreach (Touch touch in Input.touches)
			if (AreaTouch.Contains (new Vector2 (touch.position.x, Screen.height - touch.position.y))) {
				inside = touch;
				return true;
			}
		inside = new Touch ();
		return false;
	}

	Vector2 Scale (float x, float y, bool normalized) {
		// At 960×640, a delta of (96, 64) becomes (0.1, 0.1).
		return normalized ? new Vector2 (x / Screen.width, y / Screen.height) : new Vector2 (x, y);
	}

	public bool OnTouchPress () {
		Touch touch;
		return Inside (out touch);
	}

	public Vector2 OnDragDirection (bool normalized) {
		Touch touch;
		return Inside (out touch) ? Scale (touch.deltaPosition.x, touch.deltaPosition.y, normalized) : Vector2.zero;
	}

	public Vector2 OnTouchDirection (bool normalized) {
		Touch touch;
		// Area (0, 0, 100, 100) on a 640-high screen has its center at y-up (50, 590), so a touch
		// at (80, 600) gives (30, 10).
		return Inside (out touch) ? Scale (touch.position.x - AreaTouch.center.x, touch.position.y - (Screen.height - AreaTouch.center.y), normalized) : Vector2.zero;
	}
}
