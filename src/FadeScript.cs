/*
 * Base for objects that fade in, hold, then fade out and deactivate, with subclass hooks before
 * start and after completion. StartFading arms it. Update then waits timeStartToFading seconds,
 * raises alpha to 1, holds for timeToFade seconds, lowers alpha to 0, calls OnFadeComplete and
 * hides the object.
 */
using UnityEngine;

public abstract class FadeScript : MonoBehaviour {

	private const float ALPHA_SPEED = 1.5f;
	
	public float timeStartToFading;
	public float timeToFade = 1.0f;
	private bool fadeOut = true;
	private float alpha;
	private float waitTime;
	private float startTime;
	private bool startedFading;
	
	public abstract void OnBeforeFade();
	public abstract void OnFadeComplete();
	
	// Use this for initialization
	void Start () {
		OnBeforeFade();
		UtilsScript.SetAlpha(gameObject, 0.0f);
	}
	
	public void StartFading() {
		startedFading = true;
	}
	
	// Update is called once per frame
	void Update () {
	
		if ( !startedFading ) {
			return;
		}
		
		startTime += Time.deltaTime;
		if ( startTime < timeStartToFading ) {
			return;
		}
		
		if (fadeOut) {
			if (alpha < 1.0f) {
				// At 1.5 per second a full rise takes about 0.67 s, and the last frame can
				// overshoot 1.
				alpha = alpha + Time.deltaTime * ALPHA_SPEED;
			} else {
				fadeOut = false;
			}
		} else {
			waitTime = waitTime + Time.deltaTime;
			if (waitTime > timeToFade) {
				if (alpha > 0.0f) {			
					alpha = alpha - Time.deltaTime * ALPHA_SPEED;
				} else {
					OnFadeComplete();
					waitTime = 0f;
					startTime = 0f;
					// With alpha reset to 1 and startedFading left true, a reactivated object
					// skips the fade-in and goes straight to the hold and fade-out.
					alpha = 1.0f;
					
					startedFading = true;
					fadeOut = true;
					
					gameObject.SetActive(false);
				}
			}		
		}
		UtilsScript.SetAlpha(gameObject, alpha);	
	}
}
