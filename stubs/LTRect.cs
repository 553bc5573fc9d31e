// Stand-in for the tween library's LTRect: a rect that keeps its four values.
using UnityEngine;

public class LTRect {
	public Rect rect;

	public LTRect (float x, float y, float width, float height) {
		rect = new Rect (x, y, width, height);
	}
}
