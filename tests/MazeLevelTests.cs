using UnityEngine;
using Xunit;

public class MazeLevelTests {
	[Fact]
	public void ASavedMazeOfTheRightSizeIsReusedElseOneIsGeneratedAndSavedAndTheTimerFollowsTheDifficulty () {
		string[] times = { "02:00", "04:00", "08:00" };
		int[] sizes = { 11, 15, 19 };
		for (int difficulty = 1; difficulty <= 3; difficulty++) {
			int[,] saved = Play.Maze (11, "18", "17");
			Play.Start ();
			Play.OpenMap (difficulty, 4, saved);
			int[,] cells = Play.Find ("Maze").GetComponent<Maze> ().mazeMatrix;
			Assert.Equal (sizes [difficulty - 1], cells.GetLength (0));
			Assert.Equal (times [difficulty - 1], Play.Find ("Timer").guiText.text);
			if (difficulty == 1) {
				Assert.Same (saved, cells);
				Assert.Equal (Play.Cell (11, 0, 1), Play.Find ("Door(Clone)").transform.position);
				Assert.Equal (Play.Cell (11, 1, 1), Play.Find ("Player").transform.position);
			} else {
				Assert.StartsWith (difficulty + "_4_0_0_" + cells.GetLength (0) + "_", PlayerPrefs.GetString (difficulty + "_4", ""));
			}
		}
	}

	[Fact]
	public void ThePlayerWalksOneCellAStepAndWallsWallTrapsAndTheDoorBlock () {
		Play.Start ();
		Play.OpenMap (1, 5, Play.Maze (11, "18", "170", "14"));
		GameObject player = Play.Find ("Player");
		Game.Press ("ArrowRight");
		Game.Run (0.2f);
		Assert.Equal ("PlayerWalkRight", player.GetComponent<Animator> ().state);
		Game.Release ();
		Game.Run (1);
		Assert.Equal (Play.Cell (11, 1, 2), player.transform.position);
		Assert.True (Play.Count ("Sound: AudioManager source 0 plays") > 0);
		Play.Do ("hold ArrowRight 0.2", "hold ArrowLeft 0.2", "hold ArrowUp 0.2", "hold ArrowDown 0.2");
		Assert.Equal (Play.Cell (11, 1, 1), player.transform.position);
		Assert.Equal ("PlayerIdle", player.GetComponent<Animator> ().state);
	}
}
