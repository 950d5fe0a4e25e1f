/*
 * When this trigger enters a Key-tagged collider, sends that key object to the Player through
 * OnGetKey.
 */
using UnityEngine;

public class PlayerKeyScript : MonoBehaviour {
	private GameObject player;

	void Start () {
		player = GameObject.Find("Player");
	}

	void OnTriggerEnter2D(Collider2D collider) {
		if (collider.gameObject.tag.Equals("Key")) {
			player.SendMessage("OnGetKey", collider.gameObject);
		} else if (collider.gameObject.tag.Equals("Door")) {
		}
	}
}
