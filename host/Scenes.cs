// The game's six scenes, built from the scripts as the editor's scenes would hold them: objects
// named as the scripts look them up, public fields wired. Art is missing: a sprite is a blank
// SpriteRenderer.
using UnityEngine;

/// <summary>
/// Each method here builds one scene's objects from nothing; the names passed to Make and Sprite
/// are those that Game.Press, Game.Show and the scripts find them by.
/// </summary>
static class Scenes {
	/// <summary>
	/// The scenes must be registered before any LoadLevel call, as Game.Start does.
	/// </summary>
	public static void Register () {
		Engine.AddScene ("Title", Title);
		Engine.AddScene ("DifficultySelect", DifficultySelect);
		Engine.AddScene (GameConstants.SCENE_MAP_SELECT_SCREEN, MapSelectScreen);
		Engine.AddScene (GameConstants.SCENE_MAP_LEVEL, MapLevel);
		Engine.AddScene (GameConstants.YOU_ESCAPED_SCREEN, YouEscaped);
		Engine.AddScene (GameConstants.YOU_FAILED_SCREEN, YouFailedScreen);
	}

	/// <summary>
	/// The parent is set before localPosition, so x and y are relative to it: Make ("GamePad", -12,
	/// -5.5f, camera) with the camera at (0, 0, -10) lands at (-12, -5.5, -10).
	/// </summary>
	static GameObject Make (string name, float x, float y, GameObject parent = null) {
		GameObject made = new GameObject (name);
		if (parent != null) {
			made.transform.parent = parent.transform;
		}
		made.transform.localPosition = new Vector3 (x, y, 0);
		return made;
	}

	static GameObject Sprite (string name, float x, float y, GameObject parent = null) {
		GameObject sprite = Make (name, x, y, parent);
		sprite.AddComponent<SpriteRenderer> ();
		return sprite;
	}

	/// <summary>
	/// The Collider box, 3 by 1.5 by default, is what a press must fall inside: a hit counts within
	/// half the width and half the height of the centre. The script is added last, so the collider
	/// and the AudioSource already exist when it is added.
	/// </summary>
	static T Button<T> (string name, float x, float y, GameObject parent = null, float width = 3, float height = 1.5f) where T : Component {
		GameObject button = Sprite (name, x, y, parent);
		button.AddComponent<Collider> ().size = new Vector3 (width, height, 1);
		button.AddComponent<AudioSource> ();
		return button.AddComponent<T> ();
	}

	/// <summary>
	/// The "MainCamera" tag is what Camera.main looks up, so each scene makes exactly one camera,
	/// and Press and Show need one.
	/// </summary>
	static GameObject Camera () {
		GameObject camera = Make ("Main Camera", 0, 0);
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3 (0, 0, -10);
		camera.AddComponent<Camera> ();
		return camera;
	}

	static void MenuMusic () {
		GameObject music = Make ("MenuMusic", 0, 0);
		music.AddComponent<AudioSource> ();
		music.AddComponent<MusicScript> ();
	}

	/// <summary>
	/// The two flags are always set opposite to each other.
	/// </summary>
	static void EscapeButton (bool exit) {
		EscapeButtonController escape = Make ("EscapeButtonController", 0, 0).AddComponent<EscapeButtonController> ();
		escape.exit = exit;
		escape.loadPreviousScene = !exit;
	}

	/// <summary>
	/// The layer is set before the object becomes a prefab; callers pass 8 for the key, the chest
	/// and the traps, and 0 for the others.
	/// </summary>
	static GameObject Prefab (GameObject prefab, int layer = 0) {
		prefab.layer = layer;
		Engine.MakePrefab (prefab);
		return prefab;
	}

	static void Title () {
		Camera ();
		MenuMusic ();
		Make ("BannerAtTop", 0, 4).AddComponent<AdMobBanner> ();
		// Play leads to DifficultySelect, the only way the host reaches the other scenes from
		// Title.
		Button<LoadSceneButton> ("Play", 0, 0).sceneName = "DifficultySelect";
		Button<QuitButtonScript> ("Quit", 0, -2);
		EscapeButton (true);
	}

	static void DifficultySelect () {
		Camera ();
		MenuMusic ();
		string[] names = { "Easy", "Normal", "Hard" };
		for (int i = 0; i < names.Length; i++) {
			// The buttons are stacked at y 2, 0 and -2, with difficulty 1, 2 and 3 following the
			// index.
			LoadMapSelectScreenButton button = Button<LoadMapSelectScreenButton> (names [i], 0, 2 - 2 * i);
			button.sceneName = GameConstants.SCENE_MAP_SELECT_SCREEN;
			button.difficulty = i + 1;
		}
		Button<BackButtonScript> ("Back", -6.5f, 4);
		EscapeButton (false);
	}

	static void MapSelectScreen () {
		Camera ();
		MenuMusic ();
		// One Loading prefab is shared by every map button.
		GameObject loading = Prefab (Sprite ("Loading", 0, 0));
		for (int n = 1; n <= GameStateManager.MAX_MAP_COUNT; n++) {
			// The maps form a grid of four columns 4 units apart, with rows 2.5 units apart: map 1
			// is at (-6, 2.5), and map 6 is at (-2, 0).
			float x = -6 + 4 * ((n - 1) % 4), y = 2.5f - 2.5f * ((n - 1) / 4);
			LoadMapLevelButton map = Button<LoadMapLevelButton> ("Map_" + n, x, y, null, 3, 2);
			map.level = n;
			map.loadingPrefab = loading;
			Sprite ("lock_" + n, x, y);
			Sprite ("number_" + n, x, y);
			// Each map's three stars sit at x - 1, x and x + 1, 0.7 below the map, with the empty
			// and filled sprites at the same point.
			for (int j = 1; j <= 3; j++) {
				Sprite ("EmptyStar_" + n + "_" + j, x + j - 2, y - 0.7f);
				Sprite ("FilledStar_" + n + "_" + j, x + j - 2, y - 0.7f);
			}
		}
		// LoadMapState is added after every map button, lock and star has been made.
		Make ("LoadMapState", 0, 0).AddComponent<LoadMapState> ();
		Button<BackButtonScript> ("Back", -6.5f, 4.2f);
		EscapeButton (false);
	}

	static void MapLevel () {
		GameObject camera = Camera ();
		camera.AddComponent<CameraController> ();

		// The maze stays at the origin; Show takes the player's cell from the positions relative
		// to this object.
		GameObject maze = Make ("Maze", 0, 0);
		Maze mazeScript = maze.AddComponent<Maze> ();
		mazeScript.groundPrefab_1 = Prefab (Sprite ("Ground_1", 0, 0));
		mazeScript.groundPrefab_2 = Prefab (Sprite ("Ground_2", 0, 0));
		mazeScript.groundPrefab_3 = Prefab (Sprite ("Ground_3", 0, 0));
		mazeScript.groundPrefab_4 = Prefab (Sprite ("Ground_4", 0, 0));
		mazeScript.groundPrefab_5 = Prefab (Sprite ("Ground_5", 0, 0));
		mazeScript.wallPrefab_1 = Prefab (Sprite ("Wall_1", 0, 0));
		mazeScript.wallPrefab_2 = Prefab (Sprite ("Wall_2", 0, 0));
		mazeScript.wallTopPrefab = Prefab (Sprite ("WallTop", 0, 0));
		GameObject door = Sprite ("Door", 0, 0);
		// The tag is set before the object becomes a prefab.
		door.tag = "Door";
		mazeScript.doorPrefab = Prefab (door);

		GameObject key = Sprite ("Key", 0, 0);
		key.tag = "Key";
		key.AddComponent<FloatScript> ();
		// Collider2D.Overlaps needs twice the distance between centres to be below the sum of the
		// sizes, so this 1.5 key and the 2 by 2 player touch when their centres are within 1.75 on
		// both axes.
		key.AddComponent<Collider2D> ().size = new Vector2 (1.5f, 1.5f);
		mazeScript.keyPrefab = Prefab (key, 8);

		GameObject chest = Make ("Chest", 0, 0);
		chest.AddComponent<Collider2D> ().size = new Vector2 (2, 2);
		ChestScript chestScript = chest.AddComponent<ChestScript> ();
		// Both chest sprites are children of the chest, so they move with it, and ChestScript gets
		// each one.
		chestScript.chestOpen = Sprite ("ChestOpen", 0, 0, chest);
		chestScript.chestClosed = Sprite ("ChestClosed", 0, 0, chest);
		mazeScript.chestPrefab = Prefab (chest, 8);

		// Each trap's cycle leaves it harmless for 3 of its 4 seconds, time enough to walk past.
		GameObject groundTrap = Sprite ("GroundTrap", 0, 0);
		groundTrap.AddComponent<Collider2D> ().size = new Vector2 (2, 2);
		groundTrap.AddComponent<AudioSource> ();
		groundTrap.AddComponent<GroundTrapScript> ();
		// Events fire in the frame whose time span passes their time, so both events at 2 s fire
		// in the same frame, in the order listed.
		groundTrap.AddComponent<Animator> ().AddState ("GroundTrapCycle", 4, true, 2, "TriggerTrapOn", 2, "PlaySound", 3, "TriggerTrapOff");
		mazeScript.groundTrapPrefab = Prefab (groundTrap, 8);

		// The spear reaches the cell below its wall, once WallTrapController has lowered it.
		GameObject wallTrap = Sprite ("WallTrap", 0, 0);
		wallTrap.AddComponent<Collider2D> ().size = new Vector2 (2, 2);
		wallTrap.AddComponent<AudioSource> ();
		// There are two sources; AudioSource.Play prints them as source 0 and source 1.
		wallTrap.AddComponent<AudioSource> ();
		wallTrap.AddComponent<WallTrapController> ();
		wallTrap.AddComponent<Animator> ().AddState ("WallTrapCycle", 4, true,
			1.5f, "PlayFirstSound", 2, "SpearTriggerTrapOn", 2.5f, "PlaySecondSound", 3, "SpearTriggerTrapOff");
		mazeScript.wallTrapPrefab = Prefab (wallTrap, 8);

		GameObject sawTrap = Sprite ("SawTrap", 0, 0);
		sawTrap.AddComponent<Collider2D> ().size = new Vector2 (2, 2);
		sawTrap.AddComponent<AudioSource> ();
		sawTrap.AddComponent<SawTrapController> ();
		Animator sawAnimator = sawTrap.AddComponent<Animator> ();
		// SawOn, added first, is the default state: it plays once for 0.5 s and calls SpinSaw at
		// its end. SawSpinning loops, and SawOff stops after one play.
		sawAnimator.AddState ("SawOn", 0.5f, false, 0.5f, "SpinSaw");
		sawAnimator.AddState ("SawSpinning", 0.5f, true);
		sawAnimator.AddState ("SawOff", 0.5f, false);
		mazeScript.sawTrapPrefab = Prefab (sawTrap, 8);

		GameObject player = Sprite ("Player", 0, 0);
		player.tag = "Player";
		player.AddComponent<Collider2D> ().size = new Vector2 (2, 2);
		PlayerController playerController = player.AddComponent<PlayerController> ();
		player.AddComponent<PlayerMovement> ().maze = maze;
		Animator animator = player.AddComponent<Animator> ();
		// PlayerIdle is added first, so it is the state Show reports until a script plays another.
		animator.AddState ("PlayerIdle", 1, true);
		foreach (string direction in new[] { "Left", "Right", "Up", "Down" }) {
			animator.AddState ("PlayerWalk" + direction, 0.5f, true);
		}
		animator.AddState ("PlayerWin", 1, false);
		// PlayerDead does not loop, so its time stops at 1.5 s and ShowFailedScreen fires once.
		animator.AddState ("PlayerDead", 1.5f, false, 1.5f, "ShowFailedScreen");
		playerController.animator = animator;
		GameObject stone = Sprite ("Stone", 0, 0);
		stone.tag = "Stone";
		stone.AddComponent<Collider2D> ();
		playerController.stonePrefab = Prefab (stone);
		// The foot is a child 0.5 below the player's centre, so it follows the player, with a 1 by
		// 1 collider.
		GameObject foot = Make ("PlayerFoot", 0, -0.5f, player);
		foot.tag = "FootCollider";
		foot.AddComponent<Collider2D> ();
		foot.AddComponent<PlayerFootController> ();
		foot.AddComponent<PlayerKeyScript> ();

		GameObject audioManager = Make ("AudioManager", 0, 0);
		// Eleven sources are made before AudioManager is added.
		for (int i = 0; i < 11; i++) {
			audioManager.AddComponent<AudioSource> ();
		}
		audioManager.AddComponent<AudioManager> ();
		playerController.audioManager = audioManager;

		// The HUD, on the camera. The pad walks the player toward any press more than 1 unit
		// from its centre, so Drop and Pickup sit inside that.
		GameObject gamePad = Make ("GamePad", -12, -5.5f, camera);
		TouchGamepadController pad = gamePad.AddComponent<TouchGamepadController> ();
		pad.gamePadCenter = Make ("GamePadCenter", 0, 0, gamePad);
		// The arrows walk while held, so they do not bounce: a bounce would hide the release.
		ArrowButton[] arrows = {
			Button<ArrowButton> ("ArrowLeft", -2.5f, 0, gamePad, 2, 2), Button<ArrowButton> ("ArrowRight", 2.5f, 0, gamePad, 2, 2),
			Button<ArrowButton> ("ArrowUp", 0, 2.5f, gamePad, 2, 2), Button<ArrowButton> ("ArrowDown", 0, -2.5f, gamePad, 2, 2)
		};
		// Each arrow gets only its own direction flag set.
		arrows [0].left = arrows [1].right = arrows [2].up = arrows [3].down = true;
		foreach (ArrowButton arrow in arrows) {
			arrow.dontPlayAnimation = true;
		}
		Button<DropButton> ("DropButton", -0.5f, 0, gamePad, 0.8f, 0.8f);
		Button<PickupButton> ("PickupButton", 0.5f, 0, gamePad, 0.8f, 0.8f);
		// The maze, the player controller, the timer and both pause buttons share this one pad.
		mazeScript.gamePad = gamePad;
		playerController.gamePad = gamePad;

		GameObject timeoutLayer = Make ("TimeoutLayer", 0, 0);
		GameObject timeout = Sprite ("Timeout", 0, 0, timeoutLayer);
		timeout.AddComponent<AudioSource> ();
		timeout.AddComponent<Animator> ().AddState ("TimeoutAnimation", 5, false);
		timeout.AddComponent<TimeoutLayerScript> ();
		// The timer is a GUIText on the camera, so Show prints it as "Text Timer".
		GameObject timer = Make ("Timer", 0, 9, camera);
		timer.AddComponent<GUIText> ();
		TimerScript timerScript = timer.AddComponent<TimerScript> ();
		timerScript.gamepad = gamePad;
		// TimeoutLayer is built as a scene object holding Timeout, then handed to the timer as its
		// prefab.
		timerScript.timeoutLayerPrefab = Prefab (timeoutLayer);

		GameObject pauseMenu = Make ("PauseMenu", 0, 0, camera);
		// The pause menu is a child of the camera, with Resume, Back and Quit at y 2, 0 and -2.
		Button<ResumeButtonScript> ("Resume", 0, 2, pauseMenu).gamePad = gamePad;
		Button<BackButtonScript> ("Back", 0, 0, pauseMenu);
		Button<QuitButtonScript> ("Quit", 0, -2, pauseMenu);
		PauseButtonScript pause = Button<PauseButtonScript> ("PauseButton", 15, 8.5f, camera, 2, 2);
		pause.pauseMenu = pauseMenu;
		pause.gamePad = gamePad;
		pause.gameObject.AddComponent<InGameEscapeButtonController> ();

		playerController.startText = Make ("StartText", 0, 4, camera);
		playerController.startText.AddComponent<GUIText> ();
		playerController.startText.AddComponent<StartTextScript> ();
		playerController.messageText = Make ("MessageText", 0, 2, camera);
		playerController.messageText.AddComponent<GUIText> ();
		playerController.messageText.AddComponent<MessageTextScript> ();
		playerController.chaliceFade = Sprite ("ChaliceFade", 0, 0, camera);
		playerController.chaliceFade.AddComponent<DiamondScript> ();
		// The HUD icons run along y 9: chalices at x -15, -13.5 and -12, and the key at -10.
		playerController.chalicePicked_1 = Sprite ("Chalice_1", -15, 9, camera);
		playerController.chalicePicked_2 = Sprite ("Chalice_2", -13.5f, 9, camera);
		playerController.chalicePicked_3 = Sprite ("Chalice_3", -12, 9, camera);
		playerController.keyPicked = Sprite ("KeyPicked", -10, 9, camera);

		GameObject mask = Sprite ("Mask", 0, 0);
		Mask flicker = mask.AddComponent<Mask> ();
		flicker.minRange = 1;
		flicker.maxRange = 1.3f;
		mask.AddComponent<FollowPlayer> ();
	}

	static void YouEscaped () {
		Camera ();
		SceneController controller = Make ("SceneController", 0, 0).AddComponent<SceneController> ();
		GameObject[] stars = new GameObject[3], emptyStars = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			// Each filled star sits on top of its empty one, at x -3, 0 and 3, and only the filled
			// stars carry a sound.
			emptyStars [i] = Sprite ("empty_star_" + (i + 1), 3 * i - 3, 1);
			stars [i] = Sprite ("star_" + (i + 1), 3 * i - 3, 1);
			stars [i].AddComponent<AudioSource> ();
		}
		controller.star_1 = stars [0];
		controller.star_2 = stars [1];
		controller.star_3 = stars [2];
		controller.empty_star_1 = emptyStars [0];
		controller.empty_star_2 = emptyStars [1];
		controller.empty_star_3 = emptyStars [2];
		controller.backToMapSelectionButton = Button<BackToMapButton> ("backToMapSelectionButton", 0, -3).gameObject;
	}

	static void YouFailedScreen () {
		Camera ();
		Button<RetryButtonScript> ("Retry", 0, 1);
		Button<BackToMapButton> ("BackToMap", 0, -1);
	}
}
