/*
 * Timeout overlay that plays its sound 2 seconds after it starts and loads the failure screen
 * after 5 seconds.
 */
using UnityEngine;

public class TimeoutLayerScript : MonoBehaviour {

  private float elapsedTime = 0;
  private bool finished = false;

  private bool playSound = true;

  void Update() {
    elapsedTime += Time.deltaTime;

    if(playSound && elapsedTime > 2) {
      audio.Play();
      playSound = false;
    }

    // OnFinishAnimation sets finished, so the failure scene is requested only once.
    if(!finished && elapsedTime > 5) {
      OnFinishAnimation();
    }
  }

  public void PlayAnimation() {
    Animator animator = gameObject.GetComponent<Animator>();
    animator.Play("TimeoutAnimation");
  }

  public void OnFinishAnimation() {
    finished = true;
    SceneManager.LoadScene(GameConstants.YOU_FAILED_SCREEN);
  }
}
