using UnityEngine;

public class WallTrapController : GroundTrapScript {

  AudioSource[] audios;

	// Use this for initialization
	void Start () {
    audios = gameObject.GetComponents<AudioSource>();
    // Drops the trap by twice its height so it starts hidden below its tile.
    transform.Translate(0, -2 * transform.localScale.y, 0); //this will make the trap hidden at the begining.
	}

  public void PlayFirstSound() {
    if(audioActive){
      // Expects at least two AudioSource components on the object.
      audios[0].Play();
    }
  }

  public void PlaySecondSound() {
    if(audioActive){
      audios[1].Play();
    }
  }

  public void SpearTriggerTrapOn() {
    isActive = true;
  }

  public void SpearTriggerTrapOff() {
    isActive = false;
  }
}
