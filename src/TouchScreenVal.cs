using UnityEngine;

/// <summary>
/// One touch area of the screen, in pixels with the origin bottom-left as touches report. It
/// follows the finger that began in the area until that finger lifts; when asked, the held left
/// mouse button counts as a finger too, for desktop play.
/// </summary>
public class TouchScreenVal {

	const int mouseFinger = -2;

	private Rect area;
	private int finger = -1;
	private Vector2 start;
	private Vector2 last;

	public TouchScreenVal(Rect area) {
		this.area = area;
	}

	// True on the frame a touch begins in the area.
	public bool OnTouchPress() {
		foreach (Touch touch in Input.touches) {
			if (touch.phase == TouchPhase.Began && area.Contains(touch.position))
				return true;
		}
		return false;
	}

	// While the finger is held, the unit direction from where it began to where it is now.
	public Vector2 OnTouchDirection(bool mouse) {
		Vector2 position;
		if (!Held(mouse, out position))
			return Vector2.zero;
		return (position - start).normalized;
	}

	// While the finger is held, how far it moved since the last frame.
	public Vector2 OnDragDirection(bool mouse) {
		Vector2 position;
		if (!Held(mouse, out position))
			return Vector2.zero;
		Vector2 drag = position - last;
		last = position;
		return drag;
	}

	bool Held(bool mouse, out Vector2 position) {
		foreach (Touch touch in Input.touches) {
			if (touch.phase == TouchPhase.Began && area.Contains(touch.position)) {
				finger = touch.fingerId;
				start = last = touch.position;
			}
			if (touch.fingerId == finger) {
				position = touch.position;
				if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
					return true;
				finger = -1;
			}
		}
		position = Input.mousePosition;
		if (mouse && Input.GetMouseButtonDown(0) && area.Contains(position)) {
			finger = mouseFinger;
			start = last = position;
		}
		if (finger == mouseFinger && !Input.GetMouseButton(0))
			finger = -1;
		return mouse && finger == mouseFinger;
	}
}
