/*
 * Keeps one menu music object alive across scene loads and plays its audio unless it is already
 * playing.
 */
using UnityEngine;

public class MusicScript : MonoBehaviour {

  void Awake ()
  {
    // The first instance registers itself; later copies destroy themselves so the music doesn't
    // play twice.
    if(SceneManager.menuMusic == null)
    {
      SceneManager.menuMusic = gameObject;
      DontDestroyOnLoad(gameObject);
    }
    else
    {
      //We already have an instance playing the menu music
      Destroy(gameObject);    
    }
  }

  void Start () {
    StartPlayingMenuMusic();
  }

  public void StopPlayingMenuMusic() {
    audio.Stop();
  }

  public void StartPlayingMenuMusic() {
    if(!audio.isPlaying) {
      audio.Play();
    }
  }
}
