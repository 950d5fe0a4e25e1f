/*
 * On-screen gamepad that turns the pointer or first touch position, measured from the pad center,
 * into one walk message per frame to Player. Horizontal offset is checked before vertical, and
 * offsets within one world unit of the center count as zero. DisableController stops all later
 * input handling.
 */
using UnityEngine;

public class TouchGamepadController : MonoBehaviour {

  public GameObject gamePadCenter;

  private float directionX = 0;
  private float directionY = 0;

  private GameObject player;

  private bool isMoving = false;
  
  private bool isEnabled = true;

	// Use this for initialization
	void Start () {
    // Player is looked up once, so it must exist when Start runs.
    player = GameObject.Find("Player");
  }

  // Update is called once per frame
  void Update () {
    
    if(!isEnabled) {
      return;
    }

    Vector3 worldTouchPosition = Vector3.zero;
    Vector3 center = gamePadCenter.transform.position;
    
    if (Input.GetMouseButtonDown(0)) {
      isMoving = true;
    } else if (Input.GetMouseButtonUp(0)) {
      isMoving = false;
      // Only a release clears the direction; until then the last direction keeps sending walk
      // messages.
      directionX = 0; directionY = 0;
    }

    if (Input.touchCount > 0) {
      if (Input.GetTouch (0).phase == TouchPhase.Began) {
        isMoving = true;
        Vector2 screenTouchPosition = Input.GetTouch (0).position;
        Vector3 screenTouchPosition3D = new Vector3 (screenTouchPosition.x, screenTouchPosition.y, 0);
        
        worldTouchPosition = Camera.main.ScreenToWorldPoint (screenTouchPosition3D);
      } else if (Input.GetTouch (0).phase == TouchPhase.Ended) {
        isMoving = false;
        directionX = 0; directionY = 0;
      }
    }

    if (isMoving) {
      // While moving, the mouse position is re-read every frame and replaces any touch position
      // computed above.
      worldTouchPosition = Camera.main.ScreenToWorldPoint (Input.mousePosition);
    }

    // A zero vector means no new position this frame, so the previous direction is kept.
    if (worldTouchPosition != Vector3.zero){
      directionX = worldTouchPosition.x - center.x;
      directionY = worldTouchPosition.y - center.y;
      
      float threshold = 1f;

      // A touch 0.6 units right of and 2 units below the center gives directionX 0 and directionY
      // -2, so WalkDown.
      if(directionX >= -threshold && directionX <= threshold) {
        directionX = 0;
      }

      if(directionY >= -threshold && directionY <= threshold) {
        directionY = 0;
      }
    }
    
    // Sends one message per frame; an offset of (1.5, 2) sends WalkRight because X is checked
    // first.
    if(directionX < 0) {
      player.SendMessage("WalkLeft");
    }
    else if(directionX > 0) {
      player.SendMessage("WalkRight");
    }
    else if(directionY < 0) {
      player.SendMessage("WalkDown");
    }
    else if(directionY > 0) {
      player.SendMessage("WalkUp");
    }
    
  }
  
  public void DisableController() {
    isEnabled = false;
  }

}
