using UnityEngine;

public class TouchScreenVal {

	public Rect AreaTouch;

	public TouchScreenVal (Rect area) {
		AreaTouch = area;
	}

	bool Inside (Touch touch) {
		return AreaTouch.Contains (new Vector2 (touch.position.x, Screen.height - touch.position.y));
	}

	Vector2 Scale (float x, float y, bool normalized) {
		return normalized ? new Vector2 (x / Screen.width, y / Screen.height) : new Vector2 (x, y);
	}

	public bool OnTouchPress () {
		foreach (Touch touch in Input.touches)
			if (Inside (touch))
				return true;
		return false;
	}

	public Vector2 OnDragDirection (bool normalized) {
		foreach (Touch touch in Input.touches)
			if (Inside (touch))
				return Scale (touch.deltaPosition.x, touch.deltaPosition.y, normalized);
		return Vector2.zero;
	}

	public Vector2 OnTouchDirection (bool normalized) {
		foreach (Touch touch in Input.touches)
			if (Inside (touch))
				return Scale (touch.position.x - AreaTouch.center.x, touch.position.y - (Screen.height - AreaTouch.center.y), normalized);
		return Vector2.zero;
	}
}
