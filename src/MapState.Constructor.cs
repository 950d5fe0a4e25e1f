public partial class MapState {
  public int completed;

  /// <summary>
  /// Omitted numbers default to -1; a new state starts with zero stars and locked and completed
  /// both 0.
  /// </summary>
  public MapState(int difficulty = -1, int mapNumber = -1) {
    this.difficulty = difficulty;
    this.stars = 0;
    this.mapNumber = mapNumber;
    this.locked = 0;
    this.completed = 0;
  }
}
