/*
 * Sends ShowPauseMenu to this object and its children on every frame Escape is held.
 */
using UnityEngine;

public class InGameEscapeButtonController : MonoBehaviour {
	
	void Update () {
		if (Input.GetKey (KeyCode.Escape)) {
			BroadcastMessage("ShowPauseMenu");
		}
	}
}
