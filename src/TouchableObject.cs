/*
 * Each frame, polls the first touch, or the mouse when there are no touches, and raycasts it
 * against this object's collider. A hit calls OnTouchEvent on the frame the press begins and
 * OnTouchingEvent on every frame it is held, including that first frame.
 */
using UnityEngine;

public abstract class TouchableObject : MonoBehaviour {
	private bool isTouching;
	private bool touched;

	public abstract void OnTouchEvent ();

	public virtual void Update () {
		touched = false;
		Vector3 touchPosition = Vector3.zero;
		
		RaycastHit hit = new RaycastHit();
		if (Input.touchCount > 0) {
			Vector2 screenTouchPosition = Input.GetTouch(0).position;
			touchPosition = new Vector3(screenTouchPosition.x, screenTouchPosition.y, 0);
			if (Input.GetTouch(0).phase == TouchPhase.Began) {
				touched = true;
				isTouching = true;
			} else if (Input.GetTouch(0).phase == TouchPhase.Ended) {
				isTouching = false;
			}
		} else {
			touchPosition = Input.mousePosition;
			if (Input.GetMouseButtonDown(0)) {
				isTouching = true;
				touched = true;
			} else if (Input.GetMouseButtonUp(0)) {
				isTouching = false;
			}
		}

		if (touched || isTouching) {
			Ray ray =  Camera.main.ScreenPointToRay(touchPosition);
			
			// Rays are limited to 1000 units from the camera.
			if (gameObject.collider.Raycast(ray, out hit, 1000)) {
				if (touched) {
					OnTouchEvent();				
				} 
				
				if (isTouching) {
					OnTouchingEvent();
				}
			}
		}
	}
	
	public virtual void OnTouchingEvent () {}
}
