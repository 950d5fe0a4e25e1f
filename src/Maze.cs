/*
 * Builds the maze when the scene loads. It reads difficulty and level from the scene parameters,
 * sets the timer, then reuses the saved maze matrix or generates and saves a new one. It then
 * creates a prefab for each cell on a 2.5-unit grid and places the player. Later it reacts to game
 * messages: death disables the controls, and completion disables them, plays the finish music and,
 * after four seconds, saves the stars and loads the escape screen.
 */
using System;
using System.Collections;
using UnityEngine;


public class Maze : MonoBehaviour {
	
	/// <summary>
	/// Square grid of GameConstants cell codes; the row index maps to y and the column index to x.
	/// </summary>
	public int[,] mazeMatrix;
	
	public GameObject groundPrefab_1;
	public GameObject groundPrefab_2;
	public GameObject groundPrefab_3;
	public GameObject groundPrefab_4;
	public GameObject groundPrefab_5;
	
	public GameObject[] grounds;
	
	public GameObject wallPrefab_1;
	public GameObject wallPrefab_2;
	public GameObject wallTopPrefab;
	public GameObject doorPrefab;
	public GameObject keyPrefab;
	public GameObject groundTrapPrefab;
	public GameObject wallTrapPrefab;
	public GameObject sawTrapPrefab;
	public GameObject chestPrefab;
	
	public GameObject gamePad;
	
	int difficulty;
	int level;
	int stars;
	
	float showYouEscapeScreenTime;
	bool shouldShowYouEscapeScreen;
	
	void Awake () {
		
		// Indexes 0-3 hold the ground variants and 4 the plain groundPrefab_1, matching the GROUND
		// roll below.
		grounds = new GameObject[5];
		grounds[0] = groundPrefab_2;
		grounds[1] = groundPrefab_3;
		grounds[2] = groundPrefab_4;
		grounds[3] = groundPrefab_5;
		grounds[4] = groundPrefab_1;
		
		// Objects on layer 8 do not collide with one another.
		Physics2D.IgnoreLayerCollision(8,8);

		Hashtable parameters = SceneManager.GetSceneParameters();
		
		// Without scene parameters it falls back to easy, level 10; LEVEL is read only alongside
		// DIFFICULTY.
		if (parameters.ContainsKey("DIFFICULTY")) {
			difficulty = (int) parameters["DIFFICULTY"];
			level = (int) parameters["LEVEL"];
		} else {
			difficulty = GameConstants.DIFFICULTY_EASY;
			level = 10;
		}
		
		// This must follow the parameter read, because the time limit depends on difficulty.
		SetMazeTime();
		
		//GENERATE MAZE
		Camera.main.orthographicSize = 10;
		
		MapState mapState = GameStateManager.GetMapState(difficulty, level);
		
		// A saved matrix is reused only if it exists, is non-empty and has the size ShouldRecreate
		// expects, so the same maze survives reloads of a level.
		if (mapState.mazeMatrix == null || mapState.mazeMatrix.GetLength(0) == 0 || ShouldRecreate(difficulty, mapState.matrixSize)) {
			MazeGenerator mg = new MazeGenerator();
			mazeMatrix = mg.GenerateMaze(difficulty, level);
			
			mapState.matrixSize = mazeMatrix.GetLength(0);
			mapState.mazeMatrix = mazeMatrix;
			GameStateManager.SaveMapState(mapState);
	
		} else {
			
			mazeMatrix = mapState.mazeMatrix;
		}
		
		//CALCULATE POSITIONS
		int matrixSize = mazeMatrix.GetLength(0);
		// Rows start at y = startX and columns at x = -startX. For an 11-wide maze that is 11.77,
		// so columns run from -11.77 to 13.23 in steps of 2.5, and rows go downward from 11.77.
		float startX = matrixSize * 1.07f;
		float tempX = - startX;
		float tempY = startX;
		float blockSize = 2.5f;
		
		//CREATE MAZE OBJECTS	
		for (int i = 0; i < matrixSize; i++) {
			for (int j = 0; j < matrixSize; j++) {
				
				int obj = mazeMatrix[i,j];
				
				switch (obj) {
				
				case GameConstants.DOOR:
					CreateMazeObject (tempX, tempY, doorPrefab);
					break;
					
				case GameConstants.KEY:
					CreateMazeObject (tempX, tempY, groundPrefab_1);
					CreateMazeObject(tempX, tempY, keyPrefab);
					break;
				
				case GameConstants.WALL:
					
					GameObject wallPrefab = wallPrefab_1;
					// Range(0, 10) returns 0 to 9, so values 7 to 9 choose the second wall, about
					// 3 times in 10.
					if (UnityEngine.Random.Range(0, 10) > 6) {
						wallPrefab = wallPrefab_2;
					}
					CreateMazeObject (tempX, tempY, wallPrefab);
					break;
					
				case GameConstants.WALL_TOP:
					CreateMazeObject (tempX, tempY, wallTopPrefab);
					break;						
					
				case GameConstants.GROUND:
					
					// Range(0, 20) returns 0 to 19. Values 0 to 3 pick a ground variant (4 in 20),
					// and the rest map to index 4, the plain ground.
					int random = UnityEngine.Random.Range(0, 20);
					if (random > 3) {
						random = 4;
					}
					CreateMazeObject (tempX, tempY, grounds[random]);
					break;	
					
				case GameConstants.GROUND_TRAP:
					CreateMazeObject (tempX, tempY, groundPrefab_1);
					CreateMazeObject(tempX, tempY, groundTrapPrefab);
					break;
					
				case GameConstants.WALL_TRAP:
					CreateMazeObject (tempX, tempY, wallPrefab_1);
					CreateMazeObject(tempX, tempY, wallTrapPrefab);
					break;
					
				case GameConstants.SAW_TRAP:
					CreateMazeObject (tempX, tempY, groundPrefab_1);
					CreateMazeObject(tempX, tempY, sawTrapPrefab);
					break;
				
				case GameConstants.CHEST:
					CreateMazeObject (tempX, tempY, groundPrefab_1);
					CreateMazeObject(tempX, tempY, chestPrefab);
					break;
					
				case GameConstants.PLAYER:
					
					CreateMazeObject (tempX, tempY, groundPrefab_1);
					
					// The existing Player object is moved onto this cell and parented to the maze
					// rather than created.
					GameObject player = GameObject.Find("Player");
					player.transform.position = new Vector2(tempX, tempY);
					player.transform.parent = transform;
					break;
				}
				
				tempX = tempX + blockSize;
			}
			// After each row, y moves down one block and x returns to the left edge.
			tempY = tempY - blockSize;
			tempX = - startX;
		}
	}
	
	/// <summary>
	/// Expected sizes are 11, 15 and 19 for easy, normal and hard; any other difficulty never
	/// forces regeneration.
	/// </summary>
	bool ShouldRecreate(int difficulty, int mazeSize) {
		
		bool shouldRecreate = false;
		
		if (difficulty == GameConstants.DIFFICULTY_EASY && mazeSize != 11) {
			shouldRecreate = true;
		} else if (difficulty == GameConstants.DIFFICULTY_NORMAL && mazeSize != 15) {
			shouldRecreate = true;
		} else if (difficulty == GameConstants.DIFFICULTY_HARD && mazeSize != 19) {
			shouldRecreate = true;
		}
		
		return shouldRecreate;
	}
	
	void SetMazeTime() {
		GameObject timer = GameObject.Find("Timer");
		if (difficulty == GameConstants.DIFFICULTY_EASY) {
			timer.SendMessage("SetTime", 120);	//2 min
		} else if ( difficulty == GameConstants.DIFFICULTY_NORMAL ) {
			timer.SendMessage("SetTime", 240); //4 min
		} else { 
			// Any difficulty other than easy or normal gets the 480-second limit.
			timer.SendMessage("SetTime", 480); //8 min
		}
	}
	
	void CreateMazeObject (float x, float y, GameObject prefab) {
		GameObject mazeObject = (GameObject)Instantiate(prefab);
		mazeObject.transform.position = new Vector2(x, y);
		mazeObject.transform.parent = transform;
	}
	
	public void OnPlayerDeath () {
		
		GameObject player = GameObject.Find("Player");
		// Death stops the gamepad and timer but loads no screen; ShowFailedScreen does that when
		// it is called.
		player.SendMessage("Die");
		
		DisableControllers();
	}
	
	public void ShowFailedScreen() {
		SceneManager.LoadScene("YouFailedScreen");
	}
	
	void Update() {
		if ( shouldShowYouEscapeScreen ) {
			showYouEscapeScreenTime = showYouEscapeScreenTime + Time.deltaTime;
			// Time builds up from OnMazeComplete. Past 4 seconds the escape screen loads, and
			// clearing the flag makes it load only once.
			if (showYouEscapeScreenTime > 4.0f) {
				ShowEscapeScreen();
				shouldShowYouEscapeScreen = false;
			}
		}
	}
	
	public void DisableControllers() {
		
		gamePad.SendMessage("DisableController");

		GameObject timer = GameObject.Find("Timer");
		timer.SendMessage("Stop");
	}
	
	public void OnMazeComplete(int pStars) {
		
		// Kept until ShowEscapeScreen saves it together with the matrix.
		stars = pStars;
		
		DisableControllers();
		
		GameObject audioManagerGameObject = GameObject.Find("AudioManager");
		audioManagerGameObject.SendMessage("Play", AudioManager.MUSIC_STAGE_COMPLETE);		
		
		shouldShowYouEscapeScreen = true;
	}
	
	void ShowEscapeScreen() {
		GameStateManager.SaveMapStars(difficulty, level, stars, mazeMatrix);
		SceneManager.LoadScene("YouEscaped");
	}
}
