/*
 * Wins maps by opening three chests laid in a row right of the start. It checks chests, chalices,
 * messages, star saving and unlocking, the escape screen, and how the time left picks the message.
 */
using UnityEngine;
using Xunit;

public class WinTests {
	/// <summary>
	/// Three chests in a row beside the start, the timer stopped at timeLeft before the last.
	/// </summary>
	static void Win (int difficulty, int level, int timeLeft) {
		Play.Start ();
		// Size 7 + 4 × difficulty gives 11, 15 and 19, each difficulty's own size, so the saved
		// maze is used.
		Play.OpenMap (difficulty, level, Play.Maze (7 + 4 * difficulty, "18", "17666"));
		Play.Do ("hold ArrowRight 0.2", "hold ArrowRight 0.2");
		TimerScript timer = GameObject.Find ("Timer").GetComponent<TimerScript> ();
		// Stopping the timer after two chests fixes the time left that the win is scored on.
		timer.SetTime (timeLeft);
		timer.Stop ();
		Play.Do ("hold ArrowRight 0.2");
		Play.Until (() => GameObject.Find ("Player").GetComponent<Animator> ().state == "PlayerWin");
	}

	[Fact]
	public void ChestsOpenAndLightChalicesAndTheThirdWinsSavesTheStarsAndUnlocksTheNextMap () {
		Play.Start ();
		Play.OpenMap (1, 7, Play.Maze (11, "18", "17666"));
		Play.Do ("hold ArrowRight 0.2");
		Assert.NotNull (GameObject.Find ("ChestOpen"));
		Assert.Equal (1, Play.Count ("Sound: AudioManager source 9 plays"));
		Play.Do ("wait 2");
		Assert.Equal (1, GameObject.Find ("Chalice_1").GetComponent<SpriteRenderer> ().color.a);
		Assert.Equal (0.2f, GameObject.Find ("Chalice_2").GetComponent<SpriteRenderer> ().color.a);
		Play.Do ("hold ArrowRight 0.2", "wait 2", "hold ArrowRight 0.2");
		Assert.Equal (3, Play.Count ("Sound: AudioManager source 9 plays"));
		Play.Until (() => GameObject.Find ("Player").GetComponent<Animator> ().state == "PlayerWin");
		Assert.Equal (1, GameObject.Find ("Chalice_3").GetComponent<SpriteRenderer> ().color.a);
		Assert.Equal ("Awesome!", GameObject.Find ("MessageText").guiText.text);
		Assert.Equal (1, Play.Count ("Sound: AudioManager source 7 plays"));
		// The scene changes to YouEscaped between 3.9 and 4.1 s after the win.
		Game.Run (3.9f);
		Assert.Equal ("MapLevel", Application.loadedLevelName);
		Game.Run (0.2f);
		Assert.Equal ("YouEscaped", Application.loadedLevelName);
		Assert.Equal (3, GameStateManager.GetMapState (1, 7).stars);
		Assert.Equal (0, GameStateManager.GetMapState (1, 8).locked);
	}

	[Fact]
	public void TheEscapeScreenShowsTheStarsOneByOneThenTheButtonBackToTheMaps () {
		// 50 lies between easy's limits 40 and 60, so the win gives two stars and star_3 never
		// appears.
		Win (1, 10, 50);
		Play.Until (() => Application.loadedLevelName == "YouEscaped");
		Game.Run (0.9f);
		Assert.NotNull (GameObject.Find ("star_1"));
		Assert.Null (GameObject.Find ("star_2"));
		Assert.Equal (1, Play.Count ("Sound: star_1 source 0 plays"));
		Game.Run (0.8f);
		Assert.NotNull (GameObject.Find ("star_2"));
		Assert.Null (GameObject.Find ("backToMapSelectionButton"));
		Game.Run (0.8f);
		Assert.Null (GameObject.Find ("star_3"));
		Play.Do ("tap backToMapSelectionButton");
		Assert.Equal ("MapSelectScreen", Application.loadedLevelName);
	}

	[Fact]
	public void StarsComeFromTheTimeLeftWithEachDifficultysTwoLimits () {
		string[] messages = { "Well done!", "Nice!", "Awesome!" };
		int[,] limits = { { 40, 60 }, { 80, 120 }, { 160, 240 } };
		for (int difficulty = 1; difficulty <= 3; difficulty++) {
			for (int limit = 0; limit < 2; limit++) {
				for (int over = 0; over < 2; over++) {
					// The time left is a limit or one above it: on easy, 40 gives Well done!, 41
					// and 60 give Nice!, and 61 gives Awesome!, so each limit must be passed, not
					// met.
					Win (difficulty, 9, limits [difficulty - 1, limit] + over);
					Assert.Equal (messages [limit + over], GameObject.Find ("MessageText").guiText.text);
				}
			}
		}
	}
}
