/*
 * Keeps per-map progress for 3 difficulties and 12 maps in a static array. Each map is saved to
 * PlayerPrefs as one underscore-separated string under the key "difficulty_mapNumber".
 * LoadMapStates must run first: it fills the array once, and SaveMapStars, GetMapState and
 * UnlockMap index into that array. After loading, the first map of each difficulty is set to
 * unlocked.
 */
using System;
using System.Text;
using UnityEngine;

public static class GameStateManager {
	private const char MAP_PARAM_SEPARATOR = '_';
	public const int MAX_MAP_COUNT = 12;
	private static MapState[,] mapStates;
	private static bool isLoaded;
	private static int lastStars; //keeps stars of the last saved map

	/// <summary>
	/// Difficulty and map number are 1-based here and are turned into array indices. Stars only
	/// ever increase. After saving, every map that follows a map with stars is unlocked, so stars
	/// on map 3 unlock map 4.
	/// </summary>
	public static void SaveMapStars(int difficulty, int mapNumber, int stars, int[,] mazeMatrix) {
		lastStars = stars;
		int i = difficulty - 1;
		int j = mapNumber - 1;

		MapState mapState = mapStates [i, j];
		mapState.locked = 0;
		if (mapState.stars < stars) {
			mapState.stars = stars;
		}
		// Stores the reference itself, with its size, so all its cells are saved.
		mapState.mazeMatrix = mazeMatrix;
		mapState.matrixSize = mazeMatrix.GetLength(0);
		SaveMapState (mapState);

		for (int k = 0; k < MAX_MAP_COUNT - 1; k++) {
			if (mapStates[i, k].stars > 0) {
				UnlockMap(i, k+1);
			}
		}
	}

	/// <summary>
	/// Takes 0-based indices, unlike the public methods.
	/// </summary>
	private static void UnlockMap(int difficulty, int mapNumber) {
		MapState mapState = mapStates [difficulty, mapNumber];
		mapState.locked = 0;
		SaveMapState (mapState);
	}

	/// <summary>
	/// For example, a 2x2 matrix [[1,0],[3,4]] on difficulty 1, map 2, with 3 stars and unlocked,
	/// saves as 1_2_3_0_2_1034. Cells are written with no separator, so each must be a single digit
	/// from 0 to 9 to load back.
	/// </summary>
	public static void SaveMapState(MapState mapState) {
		StringBuilder sb = new StringBuilder ();
		sb.Append (mapState.difficulty);
		sb.Append (MAP_PARAM_SEPARATOR);
		sb.Append (mapState.mapNumber);
		sb.Append (MAP_PARAM_SEPARATOR);
		sb.Append (mapState.stars);
		sb.Append (MAP_PARAM_SEPARATOR);
		sb.Append (mapState.locked);
		sb.Append (MAP_PARAM_SEPARATOR);
		sb.Append (mapState.matrixSize);

		int[,] matrix = mapState.mazeMatrix;
		sb.Append (MAP_PARAM_SEPARATOR);

		// A map with matrixSize 0 saves a trailing separator and an empty sixth field, which loads
		// back as a 0x0 matrix.
		for (int i = 0; i < mapState.matrixSize; i++) {
			for (int j = 0; j < mapState.matrixSize; j++) {
				sb.Append(matrix[i, j]);
			}
		}

		String key = mapState.difficulty.ToString () + "_" + mapState.mapNumber.ToString ();

		PlayerPrefs.SetString (key, sb.ToString());
	}

	public static MapState GetMapState(int difficulty, int mapNumber) {
		int i = difficulty - 1;
		int j = mapNumber - 1;
		return mapStates [i, j];
	}

	public static MapState[,] LoadMapStates() {
		if (!isLoaded) {
			mapStates = new MapState[3, MAX_MAP_COUNT];
			for (int i = 1; i <= 3; i++) {
				for (int j = 1; j <= MAX_MAP_COUNT; j++) {
					MapState mapState = LoadMapState(i, j);
					mapStates[i-1, j-1] = mapState;
				}
			}

			mapStates[0,0].locked = 0;
			mapStates[1,0].locked = 0;
			mapStates[2,0].locked = 0;
			isLoaded = true;
		}
		return mapStates;
	}

	private static MapState LoadMapState(int difficulty, int mapNumber) {
		MapState mapState = new MapState ();
		String key = difficulty.ToString() + "_" + mapNumber.ToString();
		String mapStateStr = PlayerPrefs.GetString (key, String.Empty);
		if (mapStateStr.Equals (string.Empty)) {
			mapState.difficulty = difficulty;
			mapState.mapNumber = mapNumber;
			mapState.stars = 0;
			mapState.locked = 1;
			mapState.matrixSize = 0;
		} else {
			String[] mapParams = mapStateStr.Split (MAP_PARAM_SEPARATOR);
			mapState.difficulty = int.Parse (mapParams[0]);
			mapState.mapNumber = int.Parse (mapParams[1]);
			mapState.stars = int.Parse (mapParams[2]);
			mapState.locked = int.Parse (mapParams[3]);
			mapState.matrixSize = int.Parse (mapParams[4]);

			// Without a sixth field, the matrix stays null.
			if (mapParams.Length == 6) {
				String mapMatrix = mapParams[5];
				char[] mazeMatrixChars = mapMatrix.ToCharArray();
				int mapMatrixCharsIndex = 0;
				mapState.mazeMatrix = new int[mapState.matrixSize, mapState.matrixSize];
				for (int i = 0; i < mapState.matrixSize; i++) {
					for (int j = 0; j < mapState.matrixSize; j++) {
						String chValue = mazeMatrixChars[mapMatrixCharsIndex++].ToString();
						mapState.mazeMatrix[i, j] = int.Parse(chValue);
					}
				}
			}
		}
		return mapState;
	}

	public static int GetLastStars(){
		return GameStateManager.lastStars;
	}
}
