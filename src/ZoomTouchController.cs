/*
 * Zooms the orthographic main camera while the pointer is held. A point below world y 0 grows
 * orthographicSize by 10 units per second, and any other point shrinks it. A pointer exactly at
 * the world origin counts as no touch, because Vector3.zero marks that no position was read.
 */
using UnityEngine;

public class ZoomTouchController : MonoBehaviour {
	public bool useMouse = false;
	private bool isTouching;

	void Update () {
		int direction = 0;
		Vector3 worldTouchPosition = Vector3.zero;
		if (useMouse) {
			if (Input.GetMouseButtonDown (0)) {
				isTouching = true;
			} else if (Input.GetMouseButtonUp (0)) {
				isTouching = false;
			}
			if (isTouching) {
				worldTouchPosition = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			}
		}

		if (Input.touchCount > 0) {
			if (Input.GetTouch (0).phase == TouchPhase.Began) {
				isTouching = true;
			} else if (Input.GetTouch (0).phase == TouchPhase.Ended) {
				isTouching = false;
			}
			if (isTouching) {
				Vector2 screenTouchPosition = Input.GetTouch (0).position;
				Vector3 screenTouchPosition3D = new Vector3 (screenTouchPosition.x, screenTouchPosition.y, 0);
				worldTouchPosition = Camera.main.ScreenToWorldPoint (screenTouchPosition3D);
			}
		}
		
		if (worldTouchPosition != Vector3.zero) {
			if (worldTouchPosition.y < 0) {
				direction = 1;
			} else {
				direction = -1;
			}
		}		

		if (direction != 0) {
			Camera.main.orthographicSize += (Time.deltaTime * 10 * direction);
		}
	}
}
