using UnityEngine;

public class PauseButtonScript : Button {
  
  /* The pause button is used to display the pause menu. */

  public GameObject pauseMenu;
  public GameObject gamePad;

	// Use this for initialization
	public void Awake () {
    pauseMenu.SetActive(false);
	}

  public override void OnClick() {
    ShowPauseMenu();
  }

  /// <summary>
  /// Does nothing if the menu is already open, so the timer is never stopped twice.
  /// </summary>
  public void ShowPauseMenu() {
    if(!pauseMenu.activeSelf) {
      gamePad.SetActive(false);
      pauseMenu.SetActive(true);
      GameObject timerObject = GameObject.Find("Timer");
      // The scene must contain an object named "Timer"; if GameObject.Find returns null this
      // throws.
      timerObject.SendMessage("Stop");
    }
  }

}
