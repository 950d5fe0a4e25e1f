using UnityEngine;

public class CameraController : MonoBehaviour {
	void Start () {

	}

	void Update () {
		Vector3 playerPosition = GameObject.FindGameObjectWithTag("Player").transform.position;
		// position returns a copy, so Set changes only that copy and the camera does not move.
		Camera.main.transform.position.Set(playerPosition.x, playerPosition.y, 0);
	}
}
