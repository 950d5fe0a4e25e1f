/*
 * Saw trap that moves between an idle state and a spinning, travelling state, timed by one elapsed
 * counter. While spinning it moves sideways for 2.6 seconds, then reverses direction and switches
 * off, which disables its collider.
 */
using UnityEngine;

public class SawTrapController : GroundTrapScript {

  private Animator animator;

  private int direction = 1; //-1 == left, 1 == right

  private const float maxTravelTime = 2.6f;
  private float elapsedTime;

  private bool isSpinning;

  void Start () {
    animator = gameObject.GetComponent<Animator>();
    animator.Play("SawOn");
  }

  public override void Update () {
    base.Update();

    elapsedTime += Time.deltaTime;
  
    if(isSpinning) {
      if(elapsedTime < maxTravelTime) {
        // At 2 units per second, each run covers about 5.2 units before it turns.
        transform.Translate(direction * 2 * Time.deltaTime, 0, 0);
      }
      else {
        direction = -1 * direction; //toggle direction.
        elapsedTime = 0;
        TriggerSawOff();
      }
    }
    else if (elapsedTime >= 2) {
      // When not spinning, SawOn is replayed every 2 seconds; only SpinSaw starts the spinning.
      elapsedTime = 0;
      animator.Play("SawOn");
    }
  }

  /// <summary>
  /// Returns to the idle SawOn state but leaves isActive true, unlike TriggerSawOff.
  /// </summary>
  public void TriggetSawOn() {
    isSpinning = false;
    isActive = true;
    animator.Play("SawOn");
  }

  public void SpinSaw() {
    animator.Play("SawSpinning");
    isActive = true;
    isSpinning = true;
    transform.collider2D.enabled = true; 
    PlaySound();
  }

  public void TriggerSawOff() {
    animator.Play("SawOff");
    isSpinning = false;
    isActive = false;
    transform.collider2D.enabled = false; 
  }
}
