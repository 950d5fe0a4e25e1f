/*
 * Turns a held arrow button into movement. While the button is touched, it sends the player object
 * the walk message for the first direction flag that is set.
 */
using UnityEngine;

public class ArrowButton : Button {
    
	public bool left;
	public bool right;
	public bool up;
	public bool down;

    private GameObject player;
	
	public override void Start () {
		base.Start ();
		player = GameObject.Find("Player");
	}
	
	public override void OnClick () {

	}
	
	public override void OnTouchingEvent() {
		// Flags are checked in the order left, right, up, down, so a button with several flags set
		// walks in the first of them.
		if ( left ) {
			player.SendMessage("WalkLeft");
		} else if ( right ) {
			player.SendMessage("WalkRight");
		} else if ( up ) {
			player.SendMessage("WalkUp");
		} else if ( down ) {
			player.SendMessage("WalkDown");
		}
	}
}
