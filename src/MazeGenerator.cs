using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// Builds a square int grid of GameConstants cell types: a recursive-backtracker maze plus door,
/// player, chests and traps.
/// </summary>
public class MazeGenerator {
	private class Cell {
		public const int LEFT = 0;
		public const int RIGHT = 1;
		public const int UP = 2;
		public const int DOWN = 3;
		public int row;
		public int column;
		public int direction;

		public Cell(int pRow, int pColumn) {
			row = pRow;
			column = pColumn;
		}
		public override string ToString() {
			return " [" + row + ", " + column + "] ";
		}
	}
	
	public MazeGenerator() {
	}

	/// <summary>
	/// Returns a (size*2+1)-square grid; with EASY_MAZE_SIZE 5 that is 11x11. The placement steps
	/// after the border loop run in a fixed order because each reads what the previous one wrote.
	/// </summary>
	public int[,] GenerateMaze(int difficulty, int level) {
		int size = GetMaxMazeSize (difficulty);
		// Each logical cell maps to an even index pair here, so cell (r, c) sits at (2r, 2c) with
		// wall slots between.
		int[,] mazeCellGrid = new int[size*2, size*2];
		int[,] visitedCells = new int[size, size];
		
		//Initialize the mazeCellGrid with all walls.
		int totalSize = mazeCellGrid.GetLength(0);
		for (int i = 0; i < totalSize; i++) {
			for (int j = 0; j < totalSize; j++) {
				mazeCellGrid[i, j] = GameConstants.WALL;
			}
		}
		
		//Pick a random cell as the entrance of the maze
		int randomRow = UnityEngine.Random.Range(0, size - 1);
		// Random.Range with ints excludes the upper bound, so the last row and column are never
		// chosen as the start.
		int randomColumn = UnityEngine.Random.Range(0, size - 1);
		Cell startingCell = new Cell(randomRow, randomColumn);
		Cell currentCell = startingCell;
		visitedCells[currentCell.row, currentCell.column] = 1;
		Cell mazeStartCell = new Cell(randomRow * 2, randomColumn * 2);
		mazeCellGrid[mazeStartCell.row, mazeStartCell.column] = GameConstants.WALL;
		
		Cell mazeCurrentCell = null;
		Cell mazeAdjCell = null;
		Stack visitedCellStack = new Stack();
		Stack visitedMazeCellStack = new Stack();
		
		//Pick a random direction, if the next cell is unvisited then remove the wall and change your direction to the unvisited cell.
		//Push the visited cells to a stack
		//_If we reach a point with no unvisited cells, pop the cell at if its top of the list and set as current ceil
		do {
			// Saved before moving so the stacks hold where we came from, letting a dead end step
			// back one cell.
			mazeCurrentCell = currentCell;
			mazeAdjCell = mazeStartCell;
			
			//we find a random adjacent cell that is unvisited, if we cannot find any index its because we reached a dead end
			//and we need to set the path to the latest possible adjacent cell.
			Cell nextCell = GetAdjacentCellAt(currentCell, visitedCells);
			if (nextCell == null) {
				//this will mean that the currentCell has no unvisited adjccent cells, which means we need to get the last
				//one from the current list.
				currentCell = (Cell) visitedCellStack.Pop();
				// Both stacks are pushed and popped together, so the logical cell and its grid
				// position stay in step.
				mazeStartCell = (Cell) visitedMazeCellStack.Pop();
			}
			else {
				visitedCellStack.Push(mazeCurrentCell);
				visitedMazeCellStack.Push(mazeAdjCell);
				currentCell = nextCell;
				visitedCells[currentCell.row, currentCell.column] = 1;
				mazeStartCell = CarveWall(currentCell, mazeStartCell, mazeCellGrid);
			}
		} while (currentCell.row != startingCell.row || currentCell.column != startingCell.column);
		
		int mazeSize = size * 2 + 1;
		int[,] maze = new int[mazeSize , mazeSize];
		
		//Add a Wall all around for out maze to fit in
		for (int i = 0; i < mazeSize; i++) {
			for (int j = 0; j < mazeSize; j++) {
				// Left, right and bottom borders get WALL_TOP, while row 0 gets WALL, so the door
				// can later be placed on the top edge.
				if (j == 0 || i == mazeSize - 1 || j == mazeSize - 1) {
					maze[i, j] = GameConstants.WALL_TOP;
				}
				else if(i == 0){
					maze[i, j] = GameConstants.WALL;
				}
				else {
					// The carved grid is shifted by one so the border ring surrounds it.
					maze[i, j] = mazeCellGrid[i - 1, j - 1];
				}
			}
		}
		
		// Carving runs before AddTopViewWalls because it looks only for plain WALL cells.
		CarveRandomWalls (difficulty, level, maze);
		AddTopViewWalls (maze);
		// PlaceThePlayer searches for the door, so the door must be placed first.
		PlaceDoor (maze);
		Cell playerCell = PlaceThePlayer (maze);
		// Chests skip the player's sector, so the player cell must exist already.
		PlaceChests (maze, playerCell);
		AddTraps (difficulty, level, maze);

		return maze;
	}

	private int GetMaxMazeSize(int difficulty) {
		int size;
		if (difficulty == GameConstants.DIFFICULTY_EASY) {
			size = GameConstants.EASY_MAZE_SIZE;
		} else if (difficulty == GameConstants.DIFFICULTY_NORMAL) {
			size = GameConstants.NORMAL_MAZE_SIZE;
		} else {
			size = GameConstants.HARD_MAZE_SIZE;
		}

		return size;
	}

	/// <summary>
	/// Counts start at -1, so below level 3 only the difficulty bonus applies: on easy, ground
	/// traps = -1 + 2 = 1 and saw traps = -1 + 1 = 0.
	/// </summary>
	private void AddTraps(int difficulty, int level, int[,] maze) {
		int numGroundTraps = -1;
		int numWallTraps = -1;
		int numSawTraps = -1;

		if (level == 3 || level == 4) {
			numGroundTraps = 1;
		}
		else if (level == 5 || level == 6) {
			numGroundTraps = 2;
		}
		else if (level == 7 || level == 8) {
			numGroundTraps = 2;
			numWallTraps = 2;
		}
		else if (level == 9 || level == 10) {
			numGroundTraps = 2;
			numWallTraps = 2;
			numSawTraps = 1;
		}
		else if (level == 11 || level == 12) {
			numGroundTraps = 2;
			numWallTraps = 3;
			numSawTraps = 2;
		}
		
		AddRandomTraps ((numGroundTraps + (difficulty + 1)), (numWallTraps + (difficulty + 1)), (numSawTraps + difficulty), maze);
	}
	
	/// <summary>
	/// True when the cell is closed on all four sides; only the upper neighbour also accepts
	/// WALL_TRAP.
	/// </summary>
	private bool IsRoundedByWall(int[,] maze, int row, int col) {
		bool result = false;
		
		//Take a look into neighboard cells and check if they are rounded by wall
		if (maze [row - 1, col] == GameConstants.WALL_TOP || maze [row - 1, col] == GameConstants.WALL || maze [row - 1, col] == GameConstants.WALL_TRAP) {
			if (maze [row + 1, col] == GameConstants.WALL_TOP || maze [row + 1, col] == GameConstants.WALL) {
				if (maze [row, col - 1] == GameConstants.WALL_TOP || maze [row, col - 1] == GameConstants.WALL) {
					if (maze [row, col + 1] == GameConstants.WALL_TOP || maze [row, col + 1] == GameConstants.WALL) {
						result = true;
						Debug.Log ("ENTROU BY WALL!!!!!");
					}
				}
			}
		}
		
		return result;
	}

	private bool HasChestNearby(int[,] maze, int row, int col) {
		bool result = false;
		
		//Take a look into neighboard cells and check if any of them have a CHEST
		if (maze [row - 1, col] == GameConstants.CHEST || maze [row + 1, col] == GameConstants.CHEST || 
		    maze [row, col - 1] == GameConstants.CHEST || maze [row, col + 1] == GameConstants.CHEST) {
			result = true;
			Debug.Log ("ENTROU BY CHEST!!!!!");
		}
		
		return result;
	}
	
	/// <summary>
	/// Sector numbers: 1 top-left, 2 top-right, 3 bottom-left, 4 bottom-right, split at half the
	/// grid width.
	/// </summary>
	private void AddChest(int[,] maze, int sector) {
		int fullSize = maze.GetLength (0);
		int halfSize = fullSize / 2;
		
		int rowMin = 0;
		int rowMax = halfSize;
		int colMin = 0;
		int colMax = halfSize;
		
		//Pick a secction to search for available cell: 1 == top/left, 2 == top/right, 3 == bottom/left, 4 == bottem/right
		
		if (sector == 1) {
			rowMin = 0; rowMax = halfSize; colMin = 0; colMax = halfSize;
		} else if (sector == 2) {
			rowMin = 0; rowMax = halfSize; colMin = halfSize; colMax = fullSize;
		} else if (sector == 3) {
			rowMin = halfSize; rowMax = fullSize; colMin = 0; colMax = halfSize;
		} else if (sector == 4) {
			rowMin = halfSize; rowMax = fullSize; colMin = halfSize; colMax = fullSize;
		}
		
		ArrayList availableSpot = new ArrayList ();

		int minToleratedExits = 3;
		bool chestAdded = false;
		
		//Check for available spots witihn the given section and add the free cells to an Array
		for (int i = rowMin; i < rowMax; i++) {
			for (int j = colMin; j < colMax; j++) {
				//Only add spots that are not next to a door trap and that is not rounded by walls and are no next to another chest
				if (maze[i, j] == GameConstants.GROUND && maze[i - 1, j] != GameConstants.DOOR && maze[i, j] != GameConstants.PLAYER && 
				    !IsRoundedByWall (maze, i, j) && !HasChestNearby (maze, i, j)) {
					availableSpot.Add(new Cell(i, j));
				}
			}
		}
		
		//Random pick a spot that has a wall on at least three sides.

		if (availableSpot.Count > 0) {
			int tries = 100;
			while (tries-- > 0) { //still some risk of infinite loop for sure, but lets try to avoid this with fixed number of tries
				// The exclusive upper bound means the last entry in availableSpot is never picked.
				int randomPosition = UnityEngine.Random.Range (0, availableSpot.Count - 1);
				Cell spot = (Cell) availableSpot [randomPosition];
					
				int toleratedExits = 0;
				if (maze[spot.row, spot.column - 1] == GameConstants.WALL || maze[spot.row, spot.column - 1] == GameConstants.WALL_TOP) toleratedExits++;
				if (maze[spot.row, spot.column + 1] == GameConstants.WALL || maze[spot.row, spot.column + 1] == GameConstants.WALL_TOP) toleratedExits++;
				if (maze[spot.row - 1, spot.column] == GameConstants.WALL || maze[spot.row - 1, spot.column] == GameConstants.WALL_TOP) toleratedExits++;
				if (maze[spot.row + 1, spot.column] == GameConstants.WALL || maze[spot.row + 1, spot.column] == GameConstants.WALL_TOP) toleratedExits++;
				
				// Three or more walled sides means the spot is a dead end, which is where a chest
				// is preferred.
				if (toleratedExits >= minToleratedExits) {
					maze [spot.row, spot.column] = GameConstants.CHEST;
					chestAdded = true;
					break;
				}
			}

			if(!chestAdded) {
				//in this case we were not able to add a chest to free corner, which have no exits, lets try to rould them into corners.
				tries = 100;
				while (tries-- > 0) {
					int randomPosition = UnityEngine.Random.Range(0, availableSpot.Count - 1);
					Cell spot = (Cell) availableSpot[randomPosition];

					if(maze[spot.row - 1, spot.column] != GameConstants.WALL_TOP || maze[spot.row + 1, spot.column] != GameConstants.WALL_TOP) {
						maze[spot.row, spot.column] = GameConstants.CHEST;
						break;
					}
					else if (tries-- < 0) {
						break; 
					}

				}
			}

		}
	}
	
	/// <summary>
	/// Each loop gives up after about availableSpot.Count attempts, so fewer traps than asked may
	/// be placed.
	/// </summary>
	private void AddRandomTraps(int groundTrapCount, int wallTrapCount, int sawTrapCount, int[,] maze) {
		int sizeEdge = maze.GetLength (0);
		//Add ground traps
		if (groundTrapCount > 0) {
			ArrayList availableSpot = new ArrayList();
			//find all free spots where a ground trap can be add and add them to an array
			for (int i = 0; i < sizeEdge; i++) {
				for (int j = 0; j < sizeEdge; j++) {
					if (maze[i, j] == GameConstants.GROUND && maze[i - 1, j] != GameConstants.DOOR && maze[i, j] != GameConstants.PLAYER) { //Do not add on the top of a door
						availableSpot.Add(new Cell(i, j));
					}
				}
			}

			if(availableSpot.Count > 0) {
				int tries = availableSpot.Count;
				while(groundTrapCount > 0) {
					int randomPosition = UnityEngine.Random.Range(0, availableSpot.Count - 1);
					Cell spot = (Cell) availableSpot[randomPosition];
					
					// Keeps ground traps from touching each other on any side.
					if(maze[spot.row, spot.column - 1] != GameConstants.GROUND_TRAP && maze[spot.row, spot.column + 1] != GameConstants.GROUND_TRAP &&
					   maze[spot.row - 1, spot.column] != GameConstants.GROUND_TRAP && maze[spot.row + 1, spot.column] != GameConstants.GROUND_TRAP &&
					   maze[spot.row, spot.column] != GameConstants.GROUND_TRAP) {
						maze[spot.row, spot.column] = GameConstants.GROUND_TRAP;
						groundTrapCount--;
					}
					
					if(tries-- < 0) {
						break;
					}
				}
			}
		}

		//Add wall traps
		if (wallTrapCount > 0) {
			ArrayList availableSpot = new ArrayList();
			//find all free spots where a wall trap can be placed and add them to an array
			for (int i = 0; i < sizeEdge; i++) {
				for (int j = 1; j < sizeEdge - 1; j++) {
					if (maze[i, j] == GameConstants.WALL) {
						// Skips walls directly above a ground trap or the player, or diagonally
						// above a ground trap.
						if(maze[i + 1, j] == GameConstants.GROUND_TRAP || maze[i + 1, j] == GameConstants.PLAYER) {
							continue;
						}
						if(maze[i + 1, j -1] == GameConstants.GROUND_TRAP || maze[i + 1, j + 1] == GameConstants.GROUND_TRAP) {
							continue;
						}
						availableSpot.Add(new Cell(i, j));
					}
				}
			}
			
			if(availableSpot.Count > 0) {
				int tries = availableSpot.Count;
				while(wallTrapCount > 0) {
					int randomPosition = UnityEngine.Random.Range(0, availableSpot.Count - 1);
					Cell spot = (Cell) availableSpot[randomPosition];
					
					if(maze[spot.row, spot.column - 1] != GameConstants.WALL_TRAP && maze[spot.row, spot.column + 1] != GameConstants.WALL_TRAP &&
					   maze[spot.row, spot.column] != GameConstants.WALL_TRAP) {
						maze[spot.row, spot.column] = GameConstants.WALL_TRAP;
						wallTrapCount--;
					}
					if(tries-- < 0) {
						break;
					}
				}
			}
		}

		//Add saw traps
		if (sawTrapCount > 0) {
			ArrayList availableSpot = new ArrayList();
			//find all free spots where a saw trap can be placed and add them to an array
			for (int i = 0; i < sizeEdge; i++) {
				for (int j = 2; j < sizeEdge; j++) {
					// Needs three ground cells in a row to the right, giving the saw space to
					// travel sideways.
					if (maze[i, j] == GameConstants.GROUND && maze[i, j + 1] == GameConstants.GROUND 
					    && maze[i, j + 2] == GameConstants.GROUND && maze[i, j] != GameConstants.PLAYER) {
						availableSpot.Add(new Cell(i, j));
					}
				}
			}
			
			if(availableSpot.Count > 0) {
				int lastSawRow = -1;
				int tries = availableSpot.Count;
				while(sawTrapCount > 0) {
					int randomPosition = UnityEngine.Random.Range(0, availableSpot.Count - 1);
					Cell spot = (Cell) availableSpot[randomPosition];
					
					//this check is needed to avoid saw cliped in the wall
					if(spot.row != lastSawRow) {
						maze[spot.row, spot.column] = GameConstants.SAW_TRAP;
						lastSawRow = spot.row;
						sawTrapCount--;
					}
					if(tries-- < 0) {
						break;
					}
				}
			}
		}
	}
	
	
	private void CarveRandomWalls(int difficulty, int level, int[,] maze) {
		int size = maze.GetLength (0);
		ArrayList comfortableWall = new ArrayList ();

		//We need to find walls that lie between two other walls in a line
		for (int i = 1; i < size - 1; i++) {
			for (int j = 1; j < size - 1; j++) {
				if (maze[i, j] == GameConstants.WALL) {
					// Only walls in the middle of a straight run are opened, so corners and
					// junctions stay intact.
					if ((maze[i - 1, j] == GameConstants.WALL && maze[i + 1, j] == GameConstants.WALL) ||
					    (maze[i, j - 1] == GameConstants.WALL && maze[i, j + 1] == GameConstants.WALL)) {
						comfortableWall.Add (new Cell (i, j));
					}
				}
			}
		}

		//Figure out how many walls are required to be broken for fun get started

		int numberOfWalls = 0;

		// Several branches give the same count, so levels 2 to 7 open one wall and levels 8 to 12
		// open two; level 1 opens none.
		if (level == 2 || level == 3) {
			numberOfWalls = 1;
		} else if (level == 4 || level == 5) {
			numberOfWalls = 1;
		} else if (level == 6 || level == 7) {
			numberOfWalls = 1;
		} else if (level == 8 || level == 9) {
			numberOfWalls = 2;
		} else if (level == 10 || level == 11) {
			numberOfWalls = 2;
		} else if (level == 12) {
			numberOfWalls = 2;
		}

		if (comfortableWall.Count > 0) {
			for(int i = 0; i < numberOfWalls; i++) {
				// The same spot can be drawn twice, so fewer walls than numberOfWalls may actually
				// open.
				int randomPosition = UnityEngine.Random.Range(0, comfortableWall.Count - 1);
				Cell spot = (Cell) comfortableWall[randomPosition];
				
				//we should remove the wall now, transforming into ground
				maze[spot.row, spot.column] = GameConstants.GROUND;
			}
		}
	}
	
	/// <summary>
	/// Puts the player on the cell under the first door found in row-major order, and returns null
	/// if there is no door.
	/// </summary>
	private Cell PlaceThePlayer(int[,] maze) {
		int size = maze.GetLength (0);

		for (int i = 0; i < size; i++) {
			for (int j = 0; j < size; j++) {
				if(maze[i, j] == GameConstants.DOOR) {
					//we are going to place the player in the cell below the door.
					maze[i + 1, j] = GameConstants.PLAYER;
					return new Cell(i + 1, j);
				}
			}
		}

		return null;
	}
	
	/// <summary>
	/// A WALL with wall below it becomes WALL_TOP, so only walls facing open ground keep their WALL
	/// front face.
	/// </summary>
	private void AddTopViewWalls(int[, ] maze) {
		int size = maze.GetLength (0);
		
		for (int i = 0; i < size; i++) {
			for (int j = 0; j < size; j++) {
				if(maze[i, j] == GameConstants.WALL) {
					if(maze[i + 1, j] == GameConstants.WALL || maze[i + 1, j] == GameConstants.WALL_TOP) {
						maze[i, j] = GameConstants.WALL_TOP;
					}
				}
			}
		}
	}
	
	private void PlaceChests(int[,] maze, Cell playerCell) {
		int playerSector = GetSector (maze, playerCell);
		
		for (int i = 1; i <= 4; i++) {
			if(i != playerSector) {
				AddChest(maze, i);
			}
		}
	}
	
	/// <summary>
	/// Uses &lt;= half, so the middle row and column count toward sectors 1 and 3.
	/// </summary>
	private int GetSector(int[,] maze, Cell cell) {
		int fullSize = maze.GetLength (0);
		int halfSize = fullSize / 2;
		
		if (cell.row <= halfSize && cell.column <= halfSize) return 1;
		if (cell.row <= halfSize && cell.column > halfSize) return 2;
		if (cell.row > halfSize && cell.column <= halfSize) return 3;
		return 4;
	}
	
	private void PlaceDoor(int[,] maze) {
		int fullSize = maze.GetLength (0);
		int halfSize = fullSize / 2;
		
		int tries = 40;
		
		//Random pick a section
		int section = UnityEngine.Random.Range(1, 5);
		bool doorPlaced = false;
		
		do {
			tries--;
			
			Cell spot = GetRandomLocation(section, fullSize, halfSize);
			int row = spot.row;
			int col = spot.column;
			
			//A wall between two walls with ground below can hold the door
			if(maze[row, col] == GameConstants.WALL &&
			   maze[row, col - 1] == GameConstants.WALL && maze[row, col + 1] == GameConstants.WALL && maze[row + 1, col] == GameConstants.GROUND){
				
				maze[row, col] = GameConstants.DOOR;
				tries = 0;
				doorPlaced = true;
				
			}
			
		} while (tries > 0);
		
		if(!doorPlaced) {
			section = 1;
			// After 40 failed tries, the door falls back to the top border cell at (0, 1).
			maze[0, 1] = GameConstants.DOOR; //default to this spot
		}
	}
	
	private int GetDifferentSection(int section) {
		int result = 0;
		int[] sectionArray = new int[4]{1, 2, 3, 4};
		ShuffleArray(sectionArray);
		
		for (int i = 0; i < 4; i++) {
			if(sectionArray[i] != section) {
				result = sectionArray[i];
				break;
			}
		}
		return result;
	}
	
	
	private Cell GetRandomLocation(int section, int totalSize, int halfSize) {
		int row = 0;
		int col = 1;

		switch(section) {
			case 1:
				row = UnityEngine.Random.Range(1, halfSize - 1);
				col = UnityEngine.Random.Range(1, halfSize - 1);
				break;
			case 2:
				row = UnityEngine.Random.Range(1, halfSize - 1);
				col = UnityEngine.Random.Range(halfSize + 1, totalSize - 1);
				break;
			case 3:
				row = UnityEngine.Random.Range(halfSize + 1, totalSize - 1);
				col = UnityEngine.Random.Range(1, halfSize - 1);
				break;
			case 4:
				row = UnityEngine.Random.Range(halfSize + 1, totalSize - 1);
				col = UnityEngine.Random.Range(halfSize + 1, totalSize - 1);
				break;
		}
		return new Cell (row, col);
	}

	/// <summary>
	/// Opens the current cell, the wall slot next to it and the next cell in one direction, and
	/// returns the grid position of the new cell.
	/// </summary>
	private Cell CarveWall(Cell currentCell, Cell mazeCurrentCell, int[,] maze) {
		Cell mazeAdjCell = null;

		if (currentCell.direction == Cell.LEFT) {
			maze [mazeCurrentCell.row, mazeCurrentCell.column] = GameConstants.GROUND;
			maze [mazeCurrentCell.row, mazeCurrentCell.column - 1] = GameConstants.GROUND;
			maze [mazeCurrentCell.row, mazeCurrentCell.column - 2] = GameConstants.GROUND;
				
			mazeAdjCell = new Cell (mazeCurrentCell.row, mazeCurrentCell.column - 2);
		} else if (currentCell.direction == Cell.RIGHT) {
			maze [mazeCurrentCell.row, mazeCurrentCell.column] = GameConstants.GROUND;
			maze [mazeCurrentCell.row, mazeCurrentCell.column + 1] = GameConstants.GROUND;
			maze [mazeCurrentCell.row, mazeCurrentCell.column + 2] = GameConstants.GROUND;
				
			mazeAdjCell = new Cell (mazeCurrentCell.row, mazeCurrentCell.column + 2);
		} else if (currentCell.direction == Cell.UP) {
			maze [mazeCurrentCell.row, mazeCurrentCell.column] = GameConstants.GROUND;
			maze [mazeCurrentCell.row - 1, mazeCurrentCell.column] = GameConstants.GROUND;
			maze [mazeCurrentCell.row - 2, mazeCurrentCell.column] = GameConstants.GROUND;
				
			mazeAdjCell = new Cell (mazeCurrentCell.row - 2, mazeCurrentCell.column);
		} else if (currentCell.direction == Cell.DOWN) {
			maze [mazeCurrentCell.row, mazeCurrentCell.column] = GameConstants.GROUND;
			maze [mazeCurrentCell.row + 1, mazeCurrentCell.column] = GameConstants.GROUND;
			maze [mazeCurrentCell.row + 2, mazeCurrentCell.column] = GameConstants.GROUND;

			mazeAdjCell = new Cell (mazeCurrentCell.row + 2, mazeCurrentCell.column);
		}
		return mazeAdjCell;
	}

	/// <summary>
	/// Fisher–Yates shuffle; Range(i, Length) can return i, so an element may stay where it is.
	/// </summary>
	private void ShuffleArray(int[] array) {
		for (int i = 0; i < array.Length; i++) {
			int randomIndex = UnityEngine.Random.Range(i, array.Length);
			int tempElement = array[i]; 
			array[i] = array[randomIndex];
			array[randomIndex] = tempElement;
		}
	}
	
	//Shuffle the directions then pick a cell that is unvisited, if we cannot find any index its because we reached a dead end
	//and we need to set the path to the latest possible adjacent cell.
	private Cell GetAdjacentCellAt(Cell currentCell, int[, ] visitedCells) {
		Cell result = null;
		
		int row = currentCell.row;
		int col = currentCell.column;
		int totalSize = visitedCells.GetLength(0);

		int[] directionArray = new int[4]{Cell.LEFT, Cell.RIGHT, Cell.UP, Cell.DOWN};
		ShuffleArray(directionArray);

		for (int i = 0; i < directionArray.Length; i++) {
			if(directionArray[i] == Cell.LEFT && col > 0 ) {
				int value = visitedCells[row, col - 1];
				if(value == 0) {
					result = new Cell(row, col - 1);
					result.direction = Cell.LEFT;
					break;
				}
			}
			else if (directionArray[i] == Cell.RIGHT && col < totalSize - 1) {
				int value = visitedCells[row, col + 1];
				if(value == 0) {
					result = new Cell(row, col + 1);
					result.direction = Cell.RIGHT;
					break;
				}
			}
			else if (directionArray[i] == Cell.UP && row > 0) {
				int value = visitedCells[row - 1, col];
				if(value == 0) {
					result = new Cell(row - 1, col);
					result.direction = Cell.UP;
					break;
				}
			}
			else if (directionArray[i] == Cell.DOWN && row < totalSize - 1) {
				int value = visitedCells[row + 1, col];
				if(value == 0) {
					result = new Cell(row + 1, col);
					result.direction = Cell.DOWN;
					break;
				}
			}
		}

		return result;
	}
	
	void PrintMaze(int[,] maze) {
		int size = maze.GetLength (0);
		string log = string.Empty;
		for (int i = 0; i < size; i++) {
			string tableLine = string.Empty;
			for (int j = 0; j < size; j++) {
				tableLine = tableLine + maze[i, j] + "  ";
			}
			log = log + tableLine + "\n";
		}
		Debug.Log (log);
	}
}
