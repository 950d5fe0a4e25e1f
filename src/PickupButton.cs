/*
 * On click, tells Player to pick up a stone and asks AudioManager to play the pickup sound.
 */
using UnityEngine;

public class PickupButton : Button {

  public override void OnClick() {
    GameObject playerObject = GameObject.Find("Player");
    playerObject.SendMessage("PickupStone");

    GameObject audioManagerObject = GameObject.Find("AudioManager");
    audioManagerObject.SendMessage("Play", AudioManager.SFX_PICKUP_STONE);
  }

}
