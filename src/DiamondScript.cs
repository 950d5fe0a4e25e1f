/*
 * A fade that, when it finishes, tells the player object to show the picked chalice if that object
 * exists.
 */
using UnityEngine;

public class DiamondScript : FadeScript
{
	public override void OnBeforeFade () {	
	}

	public override void OnFadeComplete() {
		GameObject player = GameObject.Find("Player");
		if( player != null) {
			player.SendMessage("ShowPickedChalice");
		}
	}
}
