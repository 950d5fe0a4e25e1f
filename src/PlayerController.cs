/*
 * Holds the player's level state and reacts to messages from other scripts: picking up the key,
 * standing on stones, opening chests, dying and trap kills. Level and difficulty come from
 * SceneManager parameters in Start. The third opened chest disables the gamepad. ShowPickedChalice
 * then scores stars from the timer's remaining seconds and reports completion to the Maze object;
 * after that, Die and OnTrapKill no longer take effect.
 */
using UnityEngine;
using System.Collections;

public class PlayerController : MonoBehaviour {

	public GameObject chaliceFade;
	public GameObject chalicePicked_1;
	public GameObject chalicePicked_2;
	public GameObject chalicePicked_3;
	public GameObject keyPicked;
	public GameObject startText;
	public GameObject messageText;
	public GameObject stonePrefab;

	public bool dead;
	public GameObject gamePad;

	public GameObject audioManager;
	public Animator animator;
	private bool hasKey;
	private GameObject lastCollidedStone;
	private int chestOpenedCount;
	private int level;
	private int difficulty;
	private bool completed;

	void Awake() {
		SceneManager.StopPlayingMenuMusic();
	}

	void Start () {
		animator = GameObject.Find ("Player").GetComponent<Animator> ();
		audioManager = GameObject.Find ("AudioManager");

		hasKey = false;
		keyPicked.SetActive (false);
		chaliceFade.SetActive (false);
		UtilsScript.SetAlpha (chalicePicked_1, .2F);
		UtilsScript.SetAlpha (chalicePicked_2, .2F);
		UtilsScript.SetAlpha (chalicePicked_3, .2F);
		
		Hashtable sceneParameters = SceneManager.GetSceneParameters ();
		if (sceneParameters.ContainsKey ("LEVEL")) {
			// Only LEVEL is checked, so DIFFICULTY must be set alongside it or the cast of a
			// missing value throws. Without LEVEL, both fields stay 0.
			level = (int) sceneParameters["LEVEL"];
			difficulty = (int) sceneParameters["DIFFICULTY"];
		}
		
		if (level == 1) {
			startText.SendMessage("StartFading");
		}
	}

	void OnGetKey(GameObject key) {
		hasKey = true;
		keyPicked.SetActive(true);
		Destroy(key);
		audioManager.SendMessage ("Play", AudioManager.SFX_GET_KEY);
	}

	/// <summary>
	/// Messages from the feet trigger keep lastCollidedStone pointing at the stone underfoot, so
	/// PickupStone can remove it.
	/// </summary>
	void OnStoneCollisionStay(GameObject stone) {
		lastCollidedStone = stone;
	}

	void OnStoneCollisionExit() {
		lastCollidedStone = null;
	}

	void DropStone() {
		GameObject stone = (GameObject) Instantiate(stonePrefab);
		stone.transform.position = transform.position;
	}

	void PickupStone() {
		if (lastCollidedStone != null) {
			Destroy(lastCollidedStone);
			lastCollidedStone = null;
		}
	}

	public void OnChestOpen() {
		chestOpenedCount++;
		if (chestOpenedCount == 3) { // Disable pad controller after get three chalices
			gamePad.SendMessage("DisableController");
		}
		chaliceFade.SetActive(true);
		chaliceFade.SendMessage("StartFading");
	}

	/// <summary>
	/// Counts of 1 and 2 light that many icons. Any other count lights all three and completes the
	/// level.
	/// </summary>
	public void ShowPickedChalice() {
		if (chestOpenedCount == 1) {
			UtilsScript.SetAlpha(chalicePicked_1, 1);
		} else if (chestOpenedCount == 2) {
			UtilsScript.SetAlpha(chalicePicked_1, 1);
			UtilsScript.SetAlpha(chalicePicked_2, 1);
		} else {
			UtilsScript.SetAlpha(chalicePicked_1, 1);
			UtilsScript.SetAlpha(chalicePicked_2, 1);			
			UtilsScript.SetAlpha(chalicePicked_3, 1);

			int stars = CalculateStars();
			messageText.SendMessage("ShowLevelCompleteMessage", stars);
			// hasKey is forced to true so that OnDoorExit completes the level here, with or
			// without the key.
			hasKey = true;
			OnDoorExit(stars);
		}
	}

	/// <summary>
	/// Stars depend on the seconds left on the Timer object. On easy, 40 or less gives 1 star, 41
	/// to 60 gives 2 and over 60 gives 3. Normal doubles those limits, and any other difficulty
	/// quadruples them, so 100 seconds left on normal gives 2 stars.
	/// </summary>
	private int CalculateStars() {
		GameObject timer = GameObject.Find ("Timer");
		TimerScript timerScript = timer.GetComponent<TimerScript> ();
		int timeLeft = timerScript.time;

		int stars;
		
		if (difficulty == GameConstants.DIFFICULTY_EASY) {
			if (timeLeft <= 40) {
				stars = 1;
			} else if (timeLeft <= 60) {
				stars = 2;
			} else {
				stars = 3;
			}
		} else if (difficulty == GameConstants.DIFFICULTY_NORMAL) {
			if (timeLeft <= 80) {
				stars = 1;
			} else if (timeLeft <= 120) {
				stars = 2;
			} else {
				stars = 3;
			}
		} else {
			if (timeLeft <= 160) {
				stars = 1;
			} else if (timeLeft <= 240) {
				stars = 2;
			} else {
				stars = 3;
			}
		}
		return stars;
	}

	public void Die() {
		if (!completed) {
			dead = true;
			audioManager.SendMessage ("Play", AudioManager.SFX_DIE);
			animator.Play("PlayerDead");
		}
	}

	public void ShowFailedScreen() {
		SceneManager.LoadScene ("YouFailedScreen");
	}

	private void OnDoorExit(int stars) {
		if (hasKey) {
			completed = true;
			animator.Play ("PlayerWin");
			GameObject maze = GameObject.Find ("Maze");
			maze.SendMessage ("OnMazeComplete", stars);
		} 
	}

	public void OnTrapKill() {
		if (!dead && !completed) {
			GameObject maze = GameObject.Find ("Maze");
			maze.SendMessage("OnPlayerDeath");
		}
	}
}
