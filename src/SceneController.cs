/*
 * Result screen that reveals the stars from the last level one at a time and then shows the
 * back-to-map button.
 */
using UnityEngine;

public class SceneController : MonoBehaviour {

  public GameObject star_1;
  public GameObject star_2;
  public GameObject star_3;

  public GameObject empty_star_1;
  public GameObject empty_star_2;
  public GameObject empty_star_3;

  public GameObject backToMapSelectionButton;

  private float starTime;
  
  private int totalStars;
  private int starCounter;
  
  private GameObject[] stars;
  
	// Use this for initialization
	void Start () {
    star_1.SetActive(false);
    star_2.SetActive(false);
    star_3.SetActive(false);

    backToMapSelectionButton.SetActive(false);

    starCounter = 0;
    // The star count comes from GameStateManager.GetLastStars.
    totalStars = GameStateManager.GetLastStars();

    stars = new GameObject[]{star_1, star_2, star_3};
	}
	
	// Update is called once per frame
	void Update () {
    starTime += Time.deltaTime;
    // Steps every 0.8 seconds: with 2 stars, they appear at about 0.8 s and 1.6 s, and the button
    // at about 2.4 s.
    if (starTime > 0.8f) 
    {
      starTime = 0;
      // totalStars must not exceed 3, the length of stars.
      if (starCounter < totalStars) 
      {
        GameObject star = stars[starCounter++];
        star.SetActive(true);
        star.audio.Play();
      }
      else if(!backToMapSelectionButton.activeSelf){
        backToMapSelectionButton.SetActive(true);
      }
    }
	}
  
}
