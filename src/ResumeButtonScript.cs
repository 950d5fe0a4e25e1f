/*
 * Resumes play: shows the gamepad, hides the pause menu found by name, and tells Timer to resume.
 */
using UnityEngine;

public class ResumeButtonScript : Button {
  
  public GameObject gamePad;

  public override void OnClick() {
    
    gamePad.SetActive(true);
    GameObject pauseObject = GameObject.Find("PauseMenu");
    pauseObject.SetActive(false);
    
    GameObject timerObject = GameObject.Find("Timer");
    timerObject.SendMessage("Resume");
  }

}
