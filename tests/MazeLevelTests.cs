/*
 * Opens single maps through the menus and checks play inside them: saved mazes reused or
 * regenerated, cell-by-cell moves, traps, the timer, retry, pause, the level-one hint and the key.
 * Most tests give Play.OpenMap a small hand-made maze so that positions can be checked with
 * Play.Cell.
 */
using UnityEngine;
using Xunit;

public class MazeLevelTests {
	[Fact]
	public void ASavedMazeOfTheRightSizeIsReusedElseOneIsGeneratedAndSavedAndTheTimerFollowsTheDifficulty () {
		string[] times = { "02:00", "04:00", "08:00" };
		int[] sizes = { 11, 15, 19 };
		for (int difficulty = 1; difficulty <= 3; difficulty++) {
			// Always 11 wide, so only the easy size matches it.
			int[,] saved = Play.Maze (11, "18", "17");
			Play.Start ();
			Play.OpenMap (difficulty, 4, saved);
			int[,] cells = GameObject.Find ("Maze").GetComponent<Maze> ().mazeMatrix;
			Assert.Equal (sizes [difficulty - 1], cells.GetLength (0));
			Assert.Equal (times [difficulty - 1], GameObject.Find ("Timer").guiText.text);
			// Size 11 is the easy size, so the saved array itself is used, with the door at row 0
			// column 1 and the start beneath it.
			if (difficulty == 1) {
				Assert.Same (saved, cells);
				Assert.Equal (Play.Cell (11, 0, 1), GameObject.Find ("Door(Clone)").transform.position);
				Assert.Equal (Play.Cell (11, 1, 1), GameObject.Find ("Player").transform.position);
			} else {
				// Normal and hard need 15 and 19, so a maze is made and saved under the key
				// difficulty_level; for hard the value starts 3_4_0_0_19_, that is difficulty,
				// level, stars, locked and size.
				Assert.StartsWith (difficulty + "_4_0_0_" + cells.GetLength (0) + "_", PlayerPrefs.GetString (difficulty + "_4", ""));
			}
		}
	}

	[Fact]
	public void ThePlayerWalksOneCellAStepAndWallsWallTrapsAndTheDoorBlock () {
		Play.Start ();
		Play.OpenMap (1, 5, Play.Maze (11, "18", "170", "14"));
		GameObject player = GameObject.Find ("Player");
		Game.Press ("ArrowRight");
		Game.Run (0.2f);
		Assert.Equal ("PlayerWalkRight", player.GetComponent<Animator> ().state);
		Game.Release ();
		// A second after release the step has ended on column 2 of row 1.
		Game.Run (1);
		Assert.Equal (Play.Cell (11, 1, 2), player.transform.position);
		Assert.True (Play.Count ("Sound: AudioManager source 0 plays") > 0);
		// Right fails, as column 3 of row 1 lies past the given digits and so is a wall top; left
		// returns to column 1; down meets the row 2 cell.
		Play.Do ("hold ArrowRight 0.2", "hold ArrowLeft 0.2", "hold ArrowDown 0.2");
		Assert.Equal (Play.Cell (11, 1, 1), player.transform.position);
		Play.Do ("hold ArrowUp 0.2");
		Assert.Equal (Play.Cell (11, 1, 1), player.transform.position);
		Assert.Equal ("PlayerIdle", player.GetComponent<Animator> ().state);
	}

	[Fact]
	public void AnActiveTrapKillsThePlayerOnItStopsTheTimerThenTheFailedScreenOpensAndOnlyNearTrapsSound () {
		Play.Start ();
		// Row 1 column 2 holds the one ground trap, and the last row puts a wall trap at row 10
		// column 9, far from the player.
		Play.OpenMap (1, 8, Play.Maze (11, "18", "173", "11", "11", "11", "11", "11", "11", "11", "1111111114"));
		GroundTrapScript trap = GameObject.Find ("GroundTrap(Clone)").GetComponent<GroundTrapScript> ();
		// Stepping just after an active phase ends keeps the player alive until the next one.
		Play.Until (() => trap.isActive);
		Play.Until (() => !trap.isActive);
		Play.Do ("hold ArrowRight 0.2");
		PlayerController player = GameObject.Find ("Player").GetComponent<PlayerController> ();
		Assert.False (player.dead);
		Play.Until (() => trap.isActive);
		// Until stops on the frame where the trap turns active; the death is expected by the
		// following frame.
		Game.Frame ();
		Assert.True (player.dead);
		Assert.Equal ("PlayerDead", player.GetComponent<Animator> ().state);
		Assert.Equal (1, Play.Count ("Sound: AudioManager source 10 plays"));
		string time = GameObject.Find ("Timer").guiText.text;
		// The timer must stay frozen after the death, and the failed screen comes between 1.4 and
		// 1.6 s later.
		Game.Run (1.4f);
		Assert.Equal (time, GameObject.Find ("Timer").guiText.text);
		Game.Run (0.2f);
		Assert.Equal ("YouFailedScreen", Application.loadedLevelName);
		Assert.True (Play.Count ("Sound: GroundTrap(Clone) source 0 plays") > 0);
		Assert.Equal (0, Play.Count ("Sound: WallTrap(Clone) source 0 plays"));
	}

	[Fact]
	public void WallTrapsAndSawsKillOnlyWhileActive () {
		Play.Start ();
		Play.OpenMap (1, 8, Play.Maze (11, "184", "170"));
		WallTrapController spear = GameObject.Find ("WallTrap(Clone)").GetComponent<WallTrapController> ();
		// The same timing as the ground trap: the spear stands at row 0 above the cell stepped to,
		// and 3 s covers its next active phase.
		Play.Until (() => spear.isActive);
		Play.Until (() => !spear.isActive);
		Play.Do ("hold ArrowRight 0.2");
		PlayerController player = GameObject.Find ("Player").GetComponent<PlayerController> ();
		Assert.False (player.dead);
		Play.Do ("wait 3");
		Assert.True (player.dead);
		Play.Start ();
		// A fresh game with the saw on row 1 column 2 itself, stepped on while its animator shows
		// SawOff.
		Play.OpenMap (1, 8, Play.Maze (11, "18", "1750"));
		Animator saw = GameObject.Find ("SawTrap(Clone)").GetComponent<Animator> ();
		Play.Until (() => saw.state == "SawOff");
		Play.Do ("hold ArrowRight 0.2");
		player = GameObject.Find ("Player").GetComponent<PlayerController> ();
		Assert.False (player.dead);
		Play.Do ("wait 5");
		Assert.True (player.dead);
	}

	[Fact]
	public void TheTimerCountsDownPlaysTheTimeoutMusicAndAtZeroHidesThePadShowsTheTimeoutLayerThenTheFailedScreen () {
		Play.Start ();
		Play.OpenMap (1, 11, Play.Maze (11, "18", "17"));
		TimerScript timer = GameObject.Find ("Timer").GetComponent<TimerScript> ();
		Assert.Equal ("02:00", timer.guiText.text);
		// The tick from 37 to 36 is expected to start the timeout music, source 5, exactly once.
		timer.SetTime (37);
		Play.Until (() => timer.time == 36);
		Assert.Equal (1, Play.Count ("Sound: AudioManager source 5 plays"));
		timer.SetTime (10);
		Play.Until (() => timer.time == 9);
		Assert.Equal ("00:09", timer.guiText.text);
		Play.Until (() => timer.time < 0);
		Assert.Equal ("00:00", timer.guiText.text);
		Assert.Null (GameObject.Find ("GamePad"));
		Assert.NotNull (GameObject.Find ("TimeoutLayer(Clone)"));
		// The Timeout sound is expected within 2.1 s, and the failed screen within 5.1 s.
		Game.Run (2.1f);
		Assert.Equal (1, Play.Count ("Sound: Timeout source 0 plays"));
		Game.Run (3);
		Assert.Equal ("YouFailedScreen", Application.loadedLevelName);
	}

	[Fact]
	public void RetryPlaysTheSameMazeAgainAndBackToMapReturnsToTheMaps () {
		Play.Start ();
		// No cells are given, so the level 12 maze is generated, and Retry must bring back that
		// same array.
		Play.OpenMap (1, 12);
		int[,] cells = GameObject.Find ("Maze").GetComponent<Maze> ().mazeMatrix;
		// Zero time runs out at once; 7 s is enough to reach the failed screen.
		GameObject.Find ("Timer").GetComponent<TimerScript> ().SetTime (0);
		Play.Do ("wait 7", "tap Retry");
		Assert.Equal ("MapLevel", Application.loadedLevelName);
		Assert.Same (cells, GameObject.Find ("Maze").GetComponent<Maze> ().mazeMatrix);
		GameObject.Find ("Timer").GetComponent<TimerScript> ().SetTime (0);
		Play.Do ("wait 7", "tap BackToMap");
		Assert.Equal ("MapSelectScreen", Application.loadedLevelName);
	}

	[Fact]
	public void PauseOrBackShowsTheMenuHidesThePadAndStopsTheTimerResumeUndoesThemAndQuitQuits () {
		Play.Start ();
		Play.OpenMap (1, 5, Play.Maze (11, "18", "17"));
		GUIText timer = GameObject.Find ("Timer").guiText;
		Play.Do ("tap PauseButton");
		Assert.NotNull (GameObject.Find ("PauseMenu"));
		Assert.Null (GameObject.Find ("GamePad"));
		string time = timer.text;
		Play.Do ("wait 2");
		Assert.Equal (time, timer.text);
		Play.Do ("tap Resume", "wait 1");
		Assert.Null (GameObject.Find ("PauseMenu"));
		Assert.NotNull (GameObject.Find ("GamePad"));
		Assert.NotEqual (time, timer.text);
		Play.Do ("back");
		Assert.NotNull (GameObject.Find ("PauseMenu"));
		Assert.Null (GameObject.Find ("GamePad"));
		Play.Do ("tap Quit");
		Assert.True (Application.quitRequested);
		Assert.DoesNotContain ("receiver", Play.output.ToString ());
	}

	[Fact]
	public void OnLevelOneTheHintFadesInAndOut () {
		Play.Start ();
		Play.OpenMap (1, 1, Play.Maze (11, "18", "17"));
		GUIText hint = GameObject.Find ("StartText").guiText;
		Assert.Equal ("I need to find the\nthree lost treasures before\nthe time runs out!", hint.text);
		Assert.True (hint.material.color.a > 0);
		// On level 1 the hint is gone within 3 s; on level 2 it stays but is transparent after 1
		// s.
		Play.Do ("wait 3");
		Assert.Null (GameObject.Find ("StartText"));
		Play.Start ();
		Play.OpenMap (1, 2, Play.Maze (11, "18", "17"));
		Play.Do ("wait 1");
		Assert.Equal (0, GameObject.Find ("StartText").guiText.material.color.a);
	}

	[Fact]
	public void TheKeyFloatsAndWalkingOntoItTakesIt () {
		Play.Start ();
		Play.OpenMap (1, 3, Play.Maze (11, "18", "179"));
		Transform key = GameObject.Find ("Key(Clone)").transform;
		float y = key.position.y;
		Play.Do ("wait 0.5");
		Assert.NotEqual (y, key.position.y);
		Assert.Null (GameObject.Find ("KeyPicked"));
		// The key sits at row 1 column 2, so one step right takes it.
		Play.Do ("hold ArrowRight 0.2");
		Assert.NotNull (GameObject.Find ("KeyPicked"));
		Assert.Null (GameObject.Find ("Key(Clone)"));
		Assert.Equal (1, Play.Count ("Sound: AudioManager source 6 plays"));
	}
}
