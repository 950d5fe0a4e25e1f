/*
 * Fading text that sets the opening goal message just before it fades.
 */
using UnityEngine;

public class StartTextScript : FadeScript {

	public override void OnBeforeFade() {
    guiText.text = "I need to find the\nthree lost treasures before\nthe time runs out!";
	}

	public override void OnFadeComplete() {}
}
