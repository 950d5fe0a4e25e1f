using System.Linq;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class MazeGeneratorTests {
	static int[] Cells (int[,] maze) {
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
					Assert.Contains (border, new[] { GameConstants.WALL_TOP, GameConstants.WALL, GameConstants.DOOR });
				}
			}
			Assert.Single (Cells (maze), GameConstants.DOOR);
			Assert.Single (Cells (maze), GameConstants.PLAYER);
			int door = System.Array.IndexOf (Cells (maze), GameConstants.DOOR);
			int playerRow = door / size + 1, playerColumn = door % size;
			Assert.Equal (GameConstants.PLAYER, maze [playerRow, playerColumn]);
			// AddChest's quarters are half-open at half; GetSector counts the middle to the first half.
			int[] quarters = Enumerable.Range (0, size * size).Where (c => maze [c / size, c % size] == GameConstants.CHEST)
				.Select (c => (c / size >= half ? 2 : 0) + (c % size >= half ? 1 : 0)).ToArray ();
			Assert.Equal (3, quarters.Distinct ().Count ());
			Assert.DoesNotContain ((playerRow > half ? 2 : 0) + (playerColumn > half ? 1 : 0), quarters);
		}
	}
}
