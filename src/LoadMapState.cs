/*
 * On wake, reads the DIFFICULTY scene parameter and the saved map states, then sets up each level
 * on the map select screen: its lock icon, its star number, whether it can be clicked, and its
 * three star slots. Scene objects are found by name, joining fixed prefixes with the map number.
 */
using UnityEngine;
using System.Collections;

public class LoadMapState : MonoBehaviour {

  void Awake () {
    Hashtable parameters = SceneManager.GetSceneParameters();
    // The int cast throws if the parameter is absent, so this scene must be loaded with DIFFICULTY
    // set.
    int difficulty = (int) parameters["DIFFICULTY"];

    MapState[,] mapStates = GameStateManager.LoadMapStates();

    int numberOfLevels = GameStateManager.MAX_MAP_COUNT;

    //Update the level selector map
    for (int i = 1; i <= numberOfLevels; i++)
    {
      // Indexed by difficulty first, both zero-based: difficulty 2 and level 1 read mapStates[1,
      // 0].
      MapState state = mapStates[difficulty - 1, i - 1];

      int mapNumber = state.mapNumber;
      bool locked = (state.locked == 1);
      bool unlocked = !locked;

      ///Lock config
      GameObject LockObject = GameObject.Find("lock_" + mapNumber);
      LockObject.SetActive(locked);

      //Star number config
      GameObject star = GameObject.Find("number_" + mapNumber);
      star.SetActive(unlocked);

      if(locked) {
        GameObject  mapObject = GameObject.Find("Map_" + mapNumber);
        // Locked maps stop taking clicks; unlocked maps are left as they are.
        mapObject.SendMessage("SetClickEnabled", false);    
      }

      //Star config
      for(int j = 1; j <= 3; j++) {
        GameObject emptyNumberObject = GameObject.Find("EmptyStar_" +mapNumber + "_" + j);  
        GameObject starNumberObject = GameObject.Find("FilledStar_" +mapNumber + "_"  + j); 
        emptyNumberObject.renderer.sortingOrder =  5;
        starNumberObject.renderer.sortingOrder =  5;

        // Fills the first 'stars' slots: with 2 stars, slots 1 and 2 show filled and slot 3 shows
        // empty; 0 stars leaves all three empty.
        if(state.stars > 0 && j <= state.stars) {
          emptyNumberObject.SetActive(false);
          starNumberObject.SetActive(true);
        }
        else {
          emptyNumberObject.SetActive(true);
          starNumberObject.SetActive(false);
        }
      }
    }
  }
}
