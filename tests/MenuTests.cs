/*
 * Walks the title, difficulty and map-select screens with tap commands and checks what they show,
 * play and load: menu music, the banner, quit, button feedback, the touch controllers, scene
 * parameters, and map locks and stars. Map states are edited on the array from
 * GameStateManager.LoadMapStates before Play.Start, and the tests rely on the game reading that
 * same array.
 */
using UnityEngine;
using Xunit;

public class MenuTests {
	[Fact]
	public void MenuMusicPlaysOnceThroughTheMenusStopsInAMazeAndPlaysAgainOnTheMenus () {
		Play.Start ();
		Play.Do ("tap Play", "tap Easy");
		// Exactly one MusicScript exists after two scene loads, so the music object is not
		// duplicated.
		Assert.Single (Object.FindObjectsOfType (typeof(MusicScript)));
		Assert.Equal (1, Play.Count ("Sound: MenuMusic source 0 plays"));
		Play.Do ("tap Map_1");
		Assert.False (GameObject.Find ("MenuMusic").audio.isPlaying);
		// Pause then Back leaves the maze for map select, where the music starts a second time.
		Play.Do ("tap PauseButton", "tap Back");
		Assert.Equal ("MapSelectScreen", Application.loadedLevelName);
		Assert.Equal (2, Play.Count ("Sound: MenuMusic source 0 plays"));
	}

	[Fact]
	public void TitleShowsAChildDirectedBannerAtTheTop () {
		Play.Start ();
		Assert.Equal (1, Play.Count ("Banner (stand-in, no ad shown): 320x50 at Top, child-directed: True"));
	}

	[Fact]
	public void QuitDestroysTheBannerAndQuits () {
		Play.Start ();
		Play.Do ("tap Quit");
		Assert.Equal (1, Play.Count ("Banner (stand-in) destroyed"));
		Assert.True (Application.quitRequested);
	}

	[Fact]
	public void AButtonBouncesPlaysItsSoundAndClicksAfterItsWaitButNotWhenDisabled () {
		Play.Start ();
		// With a 0.5 s wait, the scene still shows Title 0.6 s after the tap and has changed by
		// 1.1 s.
		GameObject.Find ("Play").GetComponent<LoadSceneButton> ().waitTimeAfterClick = 0.5f;
		Game.Press ("Play");
		Game.Release ();
		Game.Run (0.1f);
		Assert.True (GameObject.Find ("Play").transform.localScale.x < 1);
		Assert.Equal (1, Play.Count ("Sound: Play source 0 plays"));
		Game.Run (0.5f);
		Assert.Equal ("Title", Application.loadedLevelName);
		Game.Run (0.5f);
		Assert.Equal ("DifficultySelect", Application.loadedLevelName);
		// A disabled button neither shrinks, sounds nor loads.
		GameObject.Find ("Easy").GetComponent<LoadSceneButton> ().SetClickEnabled (false);
		Game.Press ("Easy");
		Game.Release ();
		Assert.Equal (1, GameObject.Find ("Easy").transform.localScale.x);
		Play.Do ("wait 1");
		Assert.Equal ("DifficultySelect", Application.loadedLevelName);
		Assert.Equal (0, Play.Count ("Sound: Easy source 0 plays"));
	}

	[Fact]
	public void FollowAndZoomTouchControllersDragTheirObjectAndZoomTheCameraWhilePressed () {
		Play.Start ();
		GameObject follower = new GameObject ("Follower");
		follower.AddComponent<FollowTouchController> ().useMouse = true;
		follower.AddComponent<ZoomTouchController> ().useMouse = true;
		float size = Camera.main.orthographicSize;
		// The mouse is placed over world point (4, -3), so the follower should move toward
		// positive x and negative y.
		Input.mousePosition = Camera.main.WorldToScreenPoint (new Vector3 (4, -3, 0));
		Input.mouseButton = true;
		Game.Run (0.5f);
		Vector3 dragged = follower.transform.position;
		Assert.True (dragged.x > 0 && dragged.y < 0);
		Assert.True (Camera.main.orthographicSize > size);
		// After release, both the position and the camera size must stay where they were.
		Game.Release ();
		size = Camera.main.orthographicSize;
		Game.Run (0.5f);
		Assert.Equal (dragged, follower.transform.position);
		Assert.Equal (size, Camera.main.orthographicSize);
	}

	[Fact]
	public void PlayOpensDifficultySelectAndADifficultyOpensMapSelectWithIt () {
		Play.Start ();
		Play.Do ("tap Play");
		Assert.Equal ("DifficultySelect", Application.loadedLevelName);
		Play.Do ("tap Hard");
		Assert.Equal ("MapSelectScreen", Application.loadedLevelName);
		Assert.Equal (3, SceneManager.GetSceneParameters () ["DIFFICULTY"]);
	}

	[Fact]
	public void MapSelectShowsLocksNumbersAndStarsOfTheChosenDifficultyAndALockedMapDoesNotOpen () {
		MapState[,] states = GameStateManager.LoadMapStates ();
		// Row 1 is Normal: map 1 has two stars, map 2 is locked and map 3 is open with none.
		states [1, 0].stars = 2;
		states [1, 1].locked = 1;
		states [1, 2].locked = 0;
		states [1, 2].stars = 0;
		Play.Start ();
		Play.Do ("tap Play", "tap Normal");
		Assert.NotNull (GameObject.Find ("number_1"));
		Assert.Null (GameObject.Find ("lock_1"));
		Assert.NotNull (GameObject.Find ("FilledStar_1_2"));
		Assert.Null (GameObject.Find ("EmptyStar_1_2"));
		Assert.NotNull (GameObject.Find ("EmptyStar_1_3"));
		Assert.Null (GameObject.Find ("FilledStar_1_3"));
		Assert.NotNull (GameObject.Find ("lock_2"));
		Assert.Null (GameObject.Find ("number_2"));
		Assert.NotNull (GameObject.Find ("number_3"));
		Assert.NotNull (GameObject.Find ("EmptyStar_3_1"));
		// Tapping the locked map leaves the screen unchanged.
		Play.Do ("tap Map_2");
		Assert.Equal ("MapSelectScreen", Application.loadedLevelName);
	}

	[Fact]
	public void OpeningAMapShowsTheLoadingObjectThenItsLevel () {
		GameStateManager.LoadMapStates () [0, 2].locked = 0;
		Play.Start ();
		Play.Do ("tap Play", "tap Easy");
		// Loading(Clone) already exists while the press is held, before release.
		Game.Press ("Map_3");
		Assert.NotNull (GameObject.Find ("Loading(Clone)"));
		Game.Release ();
		Game.Run (1);
		Assert.Equal ("MapLevel", Application.loadedLevelName);
		Assert.Equal (3, SceneManager.GetSceneParameters () ["LEVEL"]);
	}
}
