/*
 * Plays sounds by index into the AudioSource components on this object, so each constant must
 * match the position of its component. Music and effect constants share one index range.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {

	public const int SFX_STEP = 0;
	public const int SFX_DROP_STONE = 1;
	public const int SFX_PICKUP_STONE = 2;
	public const int SFX_TORCH = 4;
	public const int SFX_GET_KEY = 6;
	public const int SFX_CLOSE_DOOR = 8;
	public const int SFX_OPEN_CHEST = 9;
	public const int SFX_DIE = 10;
	
	public const int MUSIC_AMBIANCE = 3;
	public const int MUSIC_TIMEOUT = 5;
	public const int MUSIC_STAGE_COMPLETE = 7;
		
	AudioSource[] audios;
	
	// Use this for initialization
	void Start () {
		audios = GetComponents<AudioSource>();
	}
	
	public void Play(int index) {	
		// An index past the number of components throws.
		audios[index].Play();
	}
}
