/*
 * Static helpers for comparing values within a tolerance, fading sprites or GUI text, and stepping
 * a value toward a target.
 */
using UnityEngine;

public class UtilsScript {
	public static bool IsDifferenceCloseToZero(float value1, float value2) {
		float difference = Mathf.Abs (value1 - value2);
		// True when the two values differ by at most 0.2, for example 1.0 and 1.15.
		return difference >= 0 && difference <= .2f;
	}

	public static void SetAlpha(GameObject gameObject, float alpha) {
		SpriteRenderer spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		if (spriteRenderer != null) {
			// An alpha outside 0 to 1, or equal to the current one, is ignored. Without a
			// SpriteRenderer, the GUIText material's colour is changed instead.
			if (spriteRenderer.color.a != alpha && alpha >= 0 && alpha <= 1) {
				spriteRenderer.color = new Color(spriteRenderer.color.r, spriteRenderer.color.g, spriteRenderer.color.b, alpha);
			}
		} else {
			 GUIText guiText = gameObject.guiText;
			if ( guiText != null ) {
				if (guiText.material.color.a != alpha && alpha >= 0 && alpha <= 1) {
					guiText.material.color = new Color(guiText.material.color.r, guiText.material.color.g, guiText.material.color.b, alpha);
				}
			}
		}
	}

	public static void SetAlpha(SpriteRenderer spriteRenderer, float alpha) {
		if (spriteRenderer.color.a != alpha && alpha >= 0 && alpha <= 1) {
			spriteRenderer.color = new Color(spriteRenderer.color.r, spriteRenderer.color.g, spriteRenderer.color.b, alpha);
		}
	}

	public static float SetValueTo (float from, float target, float speed)
	{
		float value = from;
		// Moves from toward target by speed times deltaTime, clamped so it never passes target.
		// For example, going from 0 to 1 at speed 2 with deltaTime 0.1 gives 0.2.
		if (from - target < 0) {
			value = from + (speed * Time.deltaTime);
			if (value > target) {
				value = target;
			}
		} else {
			value = from - (speed * Time.deltaTime);
			if (value < target) {
				value = target;
			}
		}		
		return value;
	}
}
