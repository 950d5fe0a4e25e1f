/*
 * On click, asks SceneManager to discard the previous scene and then load it.
 */
using UnityEngine;

public class BackToMapButton : Button {

  public override void OnClick() {
    SceneManager.DiscardPreviousScene();
    SceneManager.LoadPreviousScene();
  }
}
