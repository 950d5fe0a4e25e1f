/*
 * Opens a chest once when the player or its foot collider enters the trigger. It swaps the closed
 * object for the open one, plays the chest sound and tells the player.
 */
using System;
using UnityEngine;

public class ChestScript : MonoBehaviour {
	
	public GameObject chestOpen;
	public GameObject chestClosed;
	
	private bool isClosed = true;

	// Use this for initialization
	void Start () {
		chestOpen.SetActive(false);
	}
	
	void OnTriggerEnter2D (Collider2D collider) {
		if ( isClosed ) {
			if ( collider.gameObject.tag.Equals( "FootCollider" ) || collider.gameObject.tag.Equals( "Player" ) ) {
				chestOpen.SetActive(true);
				chestClosed.SetActive(false);
				// Once cleared, later trigger entries do nothing, so the sound and the player
				// message happen only once.
				isClosed = false;
				GameObject audioManagerGameObject = GameObject.Find("AudioManager");
				audioManagerGameObject.SendMessage("Play", AudioManager.SFX_OPEN_CHEST);		
				GameObject player = GameObject.Find("Player");		
				player.SendMessage("OnChestOpen");
			}
		}
	}
}
