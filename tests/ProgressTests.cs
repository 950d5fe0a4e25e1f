/*
 * Checks that map progress persists, both across two runs of the game as a separate process
 * sharing one prefs file and directly through GameStateManager.SaveMapStars and SceneManager's
 * scene stack.
 */
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

public class ProgressTests {
	/// <summary>
	/// Runs the game's assembly under dotnet with seed 1 and the given prefs file, and writes the
	/// commands one per line. It then closes input so the host reaches its end, and reads all
	/// output before waiting for exit.
	/// </summary>
	static string Host (string prefs, params string[] commands) {
		ProcessStartInfo start = new ProcessStartInfo ("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true };
		foreach (string argument in new[] { typeof(Game).Assembly.Location, "--seed", "1", "--prefs", prefs }) {
			start.ArgumentList.Add (argument);
		}
		using (Process host = Process.Start (start)) {
			host.StandardInput.Write (string.Join ("\n", commands) + "\n");
			host.StandardInput.Close ();
			string output = host.StandardOutput.ReadToEnd ();
			host.WaitForExit ();
			return output;
		}
	}

	[Fact]
	public void StarsLocksAndMazesAreSavedAndSurviveARestartOfTheHost () {
		string prefs = Path.GetTempFileName ();
		// Saves from this process go to the same file the host will read.
		PlayerPrefs.path = prefs;
		MapState saved = new MapState (1, 1);
		saved.locked = 1;
		saved.matrixSize = 11;
		saved.mazeMatrix = Play.Maze (11, "18", "17666");
		GameStateManager.SaveMapState (saved);
		string first = Host (prefs, "tap Play", "tap Easy", "tap Map_1", "hold ArrowRight 0.2", "hold ArrowRight 0.2", "hold ArrowRight 0.2", "wait 8");
		Assert.Contains ("Level loaded: YouEscaped", first);
		string second = Host (prefs, "tap Play", "tap Easy", "show", "tap Map_1", "show");
		Assert.Contains ("FilledStar_1_3", second);
		Assert.Contains ("number_2", second);
		Assert.DoesNotContain ("lock_2", second);
		Assert.Contains ("lock_3", second);
		// The dump must match the saved maze's first two rows, so the saved cells are reused after
		// the restart.
		Assert.Contains ("#D#########\n#PCCC######\n", second);
	}

	[Fact]
	public void SaveMapStarsKeepsTheBestSavesTheWholeMazeUnlocksTheNextMapOnlyWhenItHasStarsAndNothingPastTwelve () {
		Play.Start ();
		MapState[,] states = GameStateManager.LoadMapStates ();
		for (int map = 4; map < GameStateManager.MAX_MAP_COUNT; map++) {
			states [2, map].stars = 0;
			states [2, map].locked = 1;
			states [2, map].matrixSize = 0;
		}
		int[,] maze = { { 1, 0 }, { 0, 7 } };
		GameStateManager.SaveMapStars (3, 6, 2, maze);
		// A worse second result keeps 2 stars, while GetLastStars reports the latest 1; map 7 is
		// unlocked.
		GameStateManager.SaveMapStars (3, 6, 1, maze);
		Assert.Equal (2, states [2, 5].stars);
		Assert.Equal (1, GameStateManager.GetLastStars ());
		Assert.Equal (0, states [2, 6].locked);
		// Zero stars unlock map 8 itself but not map 9.
		GameStateManager.SaveMapStars (3, 8, 0, maze);
		Assert.Equal (0, states [2, 7].locked);
		Assert.Equal (1, states [2, 8].locked);
		GameStateManager.SaveMapStars (3, 12, 3, maze);
		// The format is difficulty_level_stars_locked_size_cells: here stars 3, unlocked, size 2
		// and cells 1, 0, 0, 7 row by row; map 7, only unlocked, saves 0 stars, size 0 and no
		// cells.
		Assert.Equal ("3_12_3_0_2_1007", PlayerPrefs.GetString ("3_12", ""));
		Assert.Equal ("3_7_0_0_0_", PlayerPrefs.GetString ("3_7", ""));
	}

	[Fact]
	public void LoadScenePushesLoadPreviousScenePopsWithoutPushingDiscardDropsOneAndAnEmptyNameLoadsNothing () {
		Play.Start ();
		SceneManager.AddParameter ("DIFFICULTY", 1);
		SceneManager.AddParameter ("DIFFICULTY", 2);
		Assert.Equal (2, SceneManager.GetSceneParameters () ["DIFFICULTY"]);
		// The empty name loads nothing, so MapSelectScreen stays.
		foreach (string scene in new[] { "DifficultySelect", "MapSelectScreen", "" }) {
			SceneManager.LoadScene (scene);
			Game.Frame ();
		}
		Assert.Equal ("MapSelectScreen", Application.loadedLevelName);
		SceneManager.LoadPreviousScene ();
		Game.Frame ();
		Assert.Equal ("DifficultySelect", Application.loadedLevelName);
		SceneManager.LoadPreviousScene ();
		Game.Frame ();
		Assert.Equal ("Title", Application.loadedLevelName);
		SceneManager.LoadScene ("DifficultySelect");
		Game.Frame ();
		SceneManager.LoadScene ("MapSelectScreen");
		Game.Frame ();
		// Discard drops DifficultySelect from the stack, so going back lands on Title.
		SceneManager.DiscardPreviousScene ();
		SceneManager.LoadPreviousScene ();
		Game.Frame ();
		Assert.Equal ("Title", Application.loadedLevelName);
	}
}
