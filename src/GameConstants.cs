/// <summary>
/// Shared game constants: scene names, the keys for scene parameters, difficulty levels, integer
/// codes for maze cell types, and the maze edge size for each difficulty.
/// </summary>
public static class GameConstants {
  public const bool UNLOCK_WALL_LEVELS = false;

  //Scene names
  public const string SCENE_MAP_SELECT_SCREEN = "MapSelectScreen";
  public const string SCENE_MAP_LEVEL = "MapLevel";
  public const string YOU_ESCAPED_SCREEN = "YouEscaped";
  public const string YOU_FAILED_SCREEN = "YouFailedScreen";

  //Scene parameters
  public const string DIFFICULTY = "DIFFICULTY";
  /// <summary>
  /// LoadMapLevelButton passes the literal "LEVEL" and LoadMapState reads the literal "DIFFICULTY",
  /// so these strings must keep their values.
  /// </summary>
  public const string LEVEL = "LEVEL";

  //All available difficulties
  public const int DIFFICULTY_EASY = 1;
  public const int DIFFICULTY_NORMAL = 2;
  public const int DIFFICULTY_HARD = 3;

  //Maze cell types
  public const int GROUND = 0;
  /// <summary>
  /// These codes are what the maze int grid holds, so each one must stay distinct.
  /// </summary>
  public const int WALL_TOP = 1;
  public const int WALL = 2;
  public const int GROUND_TRAP = 3;
  public const int WALL_TRAP = 4;
  public const int SAW_TRAP = 5;
  public const int CHEST = 6;
  public const int PLAYER = 7;
  public const int DOOR = 8;
  public const int KEY = 9;

  //EASY maze size
  public const int EASY_MAZE_SIZE = 5;

  //NORMAL maze size
  public const int NORMAL_MAZE_SIZE = 7;

  //HARD maze size
  public const int HARD_MAZE_SIZE = 9;
}
