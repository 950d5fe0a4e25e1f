/*
 * Each frame, moves the main camera to the x and y of the Player-tagged object and keeps the
 * camera's depth.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {
	void Start () {

	}

	void Update () {
		Vector3 playerPosition = GameObject.FindGameObjectWithTag("Player").transform.position;
		Camera.main.transform.position = new Vector3(playerPosition.x, playerPosition.y, Camera.main.transform.position.z);
	}
}
