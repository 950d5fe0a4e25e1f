/*
 * Has empty Start and Update methods and does nothing each frame.
 */
using UnityEngine;

public class GamepadController : MonoBehaviour {
	void Start () {

	}

	void Update () {

	}
}
