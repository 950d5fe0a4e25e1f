/*
 * Counts the time field down by one for each second of unpaused play and shows it as mm:ss. At 36
 * seconds left it plays the timeout music. Once the count passes zero, it disables the gamepad and
 * spawns the timeout layer a single time.
 */
using UnityEngine;

public class TimerScript : MonoBehaviour {
	public int time; //160 = 02:40. timer gets stopped at 00:00
	public GameObject gamepad;
	public GameObject timeoutLayerPrefab;
	private float elapsedTime;
	private GameObject audioManager;
	private bool timeLayerShown;
	private bool stopped;

	void Start () {
		guiText.text = TimeToText ();
		audioManager = GameObject.Find ("AudioManager");
	}

	void Update() {
		if (stopped) {
			return;
		}

		elapsedTime += Time.deltaTime;
		// Resetting to 0 instead of subtracting 1 drops the leftover fraction, so each tick takes
		// slightly over a second.
		if (elapsedTime > 1) {
			elapsedTime = 0;
			if (time > -1) {
				time--;
				if (time >= 0) {
					guiText.text = TimeToText();
				}

				if (time == 36) {
					audioManager.SendMessage("Play", AudioManager.MUSIC_TIMEOUT);
				}
			}
		}

		// After 00:00 is shown, time steps from 0 to -1 on the next tick. It is then set to -2, so
		// OnTimeOut runs once and counting stops.
		if (time == -1) {
			time = -2;
			OnTimeOut();
		}
	}

	public void Stop() {
		stopped = true;
	}

	public void Resume() {
		stopped = false;
	}

	public void SetTime(int newTime) {
		time = newTime;
	}

	private void OnTimeOut() {
		if (gamepad != null) {
			gamepad.SetActive(false);
		}

		if (!timeLayerShown) {
			GameObject timeoutLayer = (GameObject) Instantiate(timeoutLayerPrefab);
			TimeoutLayerScript script = timeoutLayer.GetComponentInChildren<TimeoutLayerScript>();
			script.PlayAnimation();
			timeLayerShown = true;
		}
	}

	private string TimeToText() {
		int minutes = time / 60;
		int seconds = time % 60;
		string text = string.Empty;
		if (minutes < 10) {
			text += "0" + minutes + ":";
		} else {
			text += minutes + ":";
		}

		if (seconds < 10) {
			text += "0" + seconds;
		} else {
			text += seconds;
		}

		return text;
	}
}
