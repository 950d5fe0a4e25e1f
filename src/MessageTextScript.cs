/*
 * Fading text that shows praise matched to a star count and then starts fading.
 */
using UnityEngine;

public class MessageTextScript : FadeScript {
  
  public override void OnBeforeFade() {}

  public override void OnFadeComplete() {}

  public void ShowLevelCompleteMessage(int stars) {
    // Any count other than 1 or 2, including 0, shows "Awesome!".
    if(stars == 1) {
      guiText.text = "Well done!";  
    }
    else if (stars == 2) {
      guiText.text = "Nice!";
    }
    else {
      guiText.text = "Awesome!";  
    }

    StartFading();
  }
  
}
