/// <summary>
/// Uses int flags: locked and completed are 1 for true, 0 for false.
/// </summary>
public class MapState {
  public int difficulty;
  public int stars;
  public int mapNumber;
  public int locked;
  public int completed;

  public MapState(int difficulty = -1, int mapNunmer = -1) {
    this.difficulty = difficulty;
    this.stars = 0;
    this.mapNumber = mapNunmer;
    this.locked = 0;
    this.completed = 0;
  }
}
