using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Drives the host's game for a test: a fresh start with its own prefs file, the output kept.
/// </summary>
static class Play {
	public static StringWriter output;

	public static void Start () {
		output = new StringWriter ();
		System.Console.SetOut (output);
		Game.Start (1, Path.GetTempFileName ());
	}

	public static void Do (params string[] commands) {
		foreach (string command in commands) {
			Game.Command (command);
		}
	}

	/// <summary>
	/// Runs frames until done, for 20 s at the most.
	/// </summary>
	public static void Until (System.Func<bool> done) {
		for (int frame = 0; frame < 600 && !done (); frame++) {
			Game.Frame ();
		}
	}

	public static int Count (string line) {
		return output.ToString ().Split ('\n').Count (l => l.TrimEnd () == line);
	}

	/// <summary>
	/// Opens the map through the menus; cells, when given, become its saved maze.
	/// </summary>
	public static void OpenMap (int difficulty, int level, int[,] cells = null) {
		MapState state = GameStateManager.LoadMapStates () [difficulty - 1, level - 1];
		state.locked = 0;
		if (cells != null) {
			state.mazeMatrix = cells;
			state.matrixSize = cells.GetLength (0);
		}
		Do ("tap Play", "tap " + new[] { "Easy", "Normal", "Hard" } [difficulty - 1], "tap Map_" + level);
	}

	/// <summary>
	/// A square maze of wall tops, but for the rows of cell digits given from its top-left corner.
	/// </summary>
	public static int[,] Maze (int size, params string[] rows) {
		int[,] cells = new int[size, size];
		for (int i = 0; i < size; i++) {
			for (int j = 0; j < size; j++) {
				cells [i, j] = i < rows.Length && j < rows [i].Length ? rows [i] [j] - '0' : GameConstants.WALL_TOP;
			}
		}
		return cells;
	}

	/// <summary>
	/// Where Maze lays cell (row, column) of a maze of that size.
	/// </summary>
	public static Vector3 Cell (int size, int row, int column) {
		return new Vector3 (-size * 1.07f + 2.5f * column, size * 1.07f - 2.5f * row, 0);
	}
}
