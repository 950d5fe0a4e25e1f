/*
 * Drags the object toward the pointer. With useMouse, this happens while the left button is held;
 * on any device, it happens while the first touch is moving.
 */
using UnityEngine;

public class FollowTouchController : MonoBehaviour {
	public bool useMouse = false;
	
	private bool isMoving;

	void Update() {
		if (useMouse) {
			if (Input.GetMouseButtonDown(0)) {
				isMoving = true;
			} else if (Input.GetMouseButtonUp(0)) {
				isMoving = false;
			}
			if (isMoving) {
				Vector3 worldTouchPosition = Camera.main.ScreenToWorldPoint (Input.mousePosition);
				// A Lerp factor of 2 times deltaTime closes about that fraction of the gap each
				// frame, so movement eases in rather than snapping.
				transform.position = Vector3.Lerp (transform.position, worldTouchPosition, 2 * Time.deltaTime);
			}
		}
		
		if (Input.touchCount > 0) {
			if (Input.GetTouch(0).phase == TouchPhase.Moved) {
				Vector2 screenTouchPosition = Input.GetTouch(0).position;
				Vector3 screenTouchPosition3D = new Vector3(screenTouchPosition.x, screenTouchPosition.y, 0);
				Vector3 worldTouchPosition = Camera.main.ScreenToWorldPoint(screenTouchPosition3D);
				transform.position = Vector3.Lerp (transform.position, worldTouchPosition, 2 * Time.deltaTime);
			}
		}
		
	}
}
