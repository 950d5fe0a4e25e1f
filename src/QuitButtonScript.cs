/*
 * Destroys the top banner if one is found, then quits the application.
 */
using UnityEngine;

public class QuitButtonScript : Button {

  public override void OnClick() {

    GameObject bannerObject = GameObject.Find("BannerAtTop");
    if(bannerObject != null) {
      bannerObject.SendMessage("DestroyBanner");
    }
    Application.Quit();
  }
}
