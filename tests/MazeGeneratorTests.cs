/*
 * Calls MazeGenerator.GenerateMaze directly after seeding UnityEngine.Random, so every run draws
 * the same numbers. It checks size, closed border, door, start and chests for each difficulty,
 * then trap counts by difficulty and level. The assembly attribute below stops parallel runs for
 * all test classes, which share the redirected console, the static Play output and the game's
 * static state.
 */
using System.Linq;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class MazeGeneratorTests {
	static int[] Cells (int[,] maze) {
		// Flattens row by row, so flat index c is row c / size, column c % size.
		return maze.Cast<int> ().ToArray ();
	}

	[Fact]
	public void EachDifficultyGivesAClosedSquareMazeWithADoorTheStartBelowAndThreeChestsOutsideThePlayersQuarter () {
		UnityEngine.Random.seed = 8;
		int[] sizes = { 11, 15, 19 };
		for (int difficulty = 1; difficulty <= 3; difficulty++) {
			int[,] maze = new MazeGenerator ().GenerateMaze (difficulty, 1);
			int size = sizes [difficulty - 1], half = size / 2;
			Assert.Equal (size, maze.GetLength (0));
			Assert.Equal (size, maze.GetLength (1));
			for (int i = 0; i < size; i++) {
				foreach (int border in new[] { maze [0, i], maze [size - 1, i], maze [i, 0], maze [i, size - 1] }) {
					Assert.Contains (border, new[] { GameConstants.WALL_TOP, GameConstants.WALL, GameConstants.WALL_TRAP, GameConstants.DOOR });
				}
			}
			Assert.Single (Cells (maze), GameConstants.DOOR);
			Assert.Single (Cells (maze), GameConstants.PLAYER);
			int door = System.Array.IndexOf (Cells (maze), GameConstants.DOOR);
			// The start lies directly below the door: a door at flat index 3 of an 11 maze is row
			// 0, column 3, so the start is row 1, column 3.
			int playerRow = door / size + 1, playerColumn = door % size;
			Assert.Equal (GameConstants.PLAYER, maze [playerRow, playerColumn]);
			// AddChest's quarters are half-open at half; GetSector counts the middle to the first half.
			int[] quarters = Enumerable.Range (0, size * size).Where (c => maze [c / size, c % size] == GameConstants.CHEST)
				.Select (c => (c / size >= half ? 2 : 0) + (c % size >= half ? 1 : 0)).ToArray ();
			Assert.Equal (3, quarters.Distinct ().Count ());
			Assert.DoesNotContain ((playerRow > half ? 2 : 0) + (playerColumn > half ? 1 : 0), quarters);
		}
	}

	[Fact]
	public void TrapCountsFollowTheLevelAndTheDifficulty () {
		// Seed 1 fixes the draws, so the exact counts below hold only for this seed and this order
		// of calls.
		UnityEngine.Random.seed = 1;
		// difficulty, level, then the ground, wall and saw traps expected
		int[,] cases = { { 1, 1, 1, 1, 0 }, { 2, 3, 4, 2, 1 }, { 3, 5, 6, 3, 2 }, { 1, 7, 4, 4, 0 }, { 2, 9, 5, 5, 3 }, { 3, 11, 6, 7, 5 } };
		for (int i = 0; i < cases.GetLength (0); i++) {
			int[] cells = Cells (new MazeGenerator ().GenerateMaze (cases [i, 0], cases [i, 1]));
			Assert.Equal (cases [i, 2], cells.Count (c => c == GameConstants.GROUND_TRAP));
			Assert.Equal (cases [i, 3], cells.Count (c => c == GameConstants.WALL_TRAP));
			Assert.Equal (cases [i, 4], cells.Count (c => c == GameConstants.SAW_TRAP));
		}
	}
}
