/*
 * On click, asks SceneManager to load the previous scene again.
 */
using UnityEngine;

public class RetryButtonScript : Button {

  public override void OnClick() {
    SceneManager.LoadPreviousScene();
  }
}
