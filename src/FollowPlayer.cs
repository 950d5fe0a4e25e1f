/*
 * Each frame, places the object at the Player object's position plus marginX and marginY, keeping
 * its own z.
 */
using UnityEngine;

public class FollowPlayer : MonoBehaviour {
	public float marginX;
	public float marginY;
	
	private GameObject player;

	void Start () {
		player = GameObject.Find ("Player");
	}

	void Update () {
		transform.position = new Vector3 (player.transform.position.x + marginX, player.transform.position.y + marginY, transform.position.z);
	}
}
