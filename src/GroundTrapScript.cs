/*
 * Trap tile that kills the player while active and touched by the foot collider, and tracks
 * whether the player is near enough to hear it. TriggerTrapOn/Off switch lethality, and PlaySound
 * plays only when the player is near. DisableTraps stops it for good by turning off its colliders
 * and animator.
 */
using System;
using UnityEngine;

public class GroundTrapScript : MonoBehaviour {
	
	public bool isActive = false;
	public bool audioActive = false;

	private GameObject player;
	private bool disabled;
	
	public virtual void Update () {
		
		if ( disabled ) {
			return;
		}
		
		// The player is looked up lazily, so the first frame only finds it and distance checks
		// begin on the next frame.
		if ( player == null) {
			player = GameObject.Find("Player");
		} else {
			
			float distance = Vector3.Distance(player.transform.position, transform.localPosition);
		
			// The sound counts as audible within 6 units of the player.
			audioActive = (distance < 6);	
		}
	}
		
	public void DisableTraps() {
		disabled = true;
		if (gameObject.collider != null) {
			gameObject.collider.enabled = false;
		}
		if (gameObject.collider2D != null) {
			gameObject.collider2D.enabled = false;
		}
		
		Animator animator = gameObject.GetComponent<Animator>();
		if (animator != null) {
			animator.enabled = false;
		}
	}
	
	public void OnTriggerStay2D (Collider2D collider) {
		DoCollide(collider);
	}
	
	public void OnTriggerEnter2D (Collider2D collider) {
		DoCollide(collider);
	}
	
	public virtual void DoCollide (Collider2D collider) {

		if ( disabled ) {
			return;
		}
		
		// Only an object tagged FootCollider triggers the kill, and only while isActive is set.
		if (isActive && collider.gameObject.tag.Equals("FootCollider")) {
			player.SendMessage("OnTrapKill");
		}
	}
	
	public void PlaySound() {
		if (audioActive) {
			audio.Play();
		}
	}
	
	public void TriggerTrapOn() {
		isActive = true;
	}
	
	public void TriggerTrapOff() {
		isActive = false;
	}
}
