public partial class MapState
{
		public int difficulty;
		public int mapNumber;
		public int stars;
		/// <summary>
		/// Zero means unlocked and one means locked, as GameStateManager sets it.
		/// </summary>
		public int locked;
		public int matrixSize;
		public int[,] mazeMatrix;
}
