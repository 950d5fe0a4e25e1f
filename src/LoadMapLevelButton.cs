/*
 * Stores this button's level under the LEVEL scene parameter and loads MapLevel; a touch also
 * shows a loading object.
 */
using UnityEngine;

public class LoadMapLevelButton : Button {

  public GameObject loadingPrefab;
  private GameObject loading;

  public int level;

  public override void OnClick() {
    SceneManager.AddParameter("LEVEL", level);
    SceneManager.LoadScene("MapLevel");
  }

  public override void OnTouchEvent() {
   // Creates the loading object only once, so repeated touches don't stack copies.
   if(loading == null) {
      loading = Instantiate(loadingPrefab) as GameObject;
    }
    base.OnTouchEvent();
  }
}
