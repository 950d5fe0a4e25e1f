/*
 * Turns a touch on the object into a delayed click. A touch starts a shrink-and-grow animation in
 * Update. Once the scale is back at its start value, the click waits waitTimeAfterClick seconds
 * and then OnClick runs. While it animates or waits, the base touch detection is skipped, so new
 * touches are ignored.
 */
using UnityEngine;

public abstract class Button : TouchableObject {
	public bool clickEnabled = true;
	public bool dontPlayAnimation;
	public float waitTimeAfterClick;
	public float scaleSpeed = 1;

	private bool clicked;
	private float waitLeft;
	private int direction;
	private const int DIRECTION_DOWN = 0;
	private const int DIRECTION_UP = 1;
	private bool isAnimating;
	private float startScale;
	private float downScale;

	public abstract void OnClick ();

	public virtual void Start() {
		startScale = transform.localScale.x;
		// The animation bottoms out at 80% of the start x scale, so a scale of 1.0 shrinks to 0.8
		// and then grows back.
		downScale = startScale * .8f;
	}

	public override void Update() {
		if (clicked) {
			waitLeft -= Time.deltaTime;
			if (waitLeft < 0) {
				OnClick();
				clicked = false;
			}
			return;
		}

		if (isAnimating) {
			float scaleIncrease = scaleSpeed * Time.deltaTime;
			if (direction == DIRECTION_DOWN) {
				if (transform.localScale.x <= downScale) {
					direction = DIRECTION_UP;
				}
			}
			if (direction == DIRECTION_UP) {
				//negativo
				scaleIncrease *= -1;
				if (transform.localScale.x >= startScale) {
					direction = DIRECTION_DOWN;
					isAnimating = false;
					if (clickEnabled) {
						clicked = true;
						waitLeft = waitTimeAfterClick;
					}
					return;
				}
			}
			
			float x = transform.localScale.x - scaleIncrease;
			float y = transform.localScale.y - scaleIncrease;
			
			transform.localScale = new Vector3(x, y, transform.localScale.z);
		} else {
			base.Update();
		}
	}
	
	public override void OnTouchEvent() {
		if (clickEnabled && audio != null && audio.enabled == true) {
			audio.Play();
		}
		
		if (dontPlayAnimation && clickEnabled) {
			OnClick();
		} else {
			// If dontPlayAnimation is set while clicks are disabled, nothing animates and no click
			// fires.
			isAnimating = !dontPlayAnimation;
			direction = DIRECTION_DOWN;
		}
	}

	public void SetClickEnabled(bool value) {
		clickEnabled = value;
		dontPlayAnimation = !clickEnabled;
	}
}
