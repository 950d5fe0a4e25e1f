using UnityEngine;
using Xunit;

public class MenuTests {
	[Fact]
	public void PlayOpensDifficultySelectAndADifficultyOpensMapSelectWithIt () {
		Play.Start ();
		Play.Do ("tap Play");
		Assert.Equal ("DifficultySelect", Application.loadedLevelName);
		Play.Do ("tap Hard");
		Assert.Equal ("MapSelectScreen", Application.loadedLevelName);
		Assert.Equal (3, SceneManager.GetSceneParameters () ["DIFFICULTY"]);
	}

	[Fact]
	public void MapSelectShowsLocksNumbersAndStarsOfTheChosenDifficultyAndALockedMapDoesNotOpen () {
		MapState[,] states = GameStateManager.LoadMapStates ();
		states [1, 0].stars = 2;
		states [1, 1].locked = 1;
		states [1, 2].locked = 0;
		states [1, 2].stars = 0;
		Play.Start ();
		Play.Do ("tap Play", "tap Normal");
		Assert.NotNull (Play.Find ("number_1"));
		Assert.Null (Play.Find ("lock_1"));
		Assert.NotNull (Play.Find ("FilledStar_1_2"));
		Assert.Null (Play.Find ("EmptyStar_1_2"));
		Assert.NotNull (Play.Find ("EmptyStar_1_3"));
		Assert.Null (Play.Find ("FilledStar_1_3"));
		Assert.NotNull (Play.Find ("lock_2"));
		Assert.Null (Play.Find ("number_2"));
		Assert.NotNull (Play.Find ("number_3"));
		Assert.NotNull (Play.Find ("EmptyStar_3_1"));
		Play.Do ("tap Map_2");
		Assert.Equal ("MapSelectScreen", Application.loadedLevelName);
	}

	[Fact]
	public void OpeningAMapShowsTheLoadingObjectThenItsLevel () {
		GameStateManager.LoadMapStates () [0, 2].locked = 0;
		Play.Start ();
		Play.Do ("tap Play", "tap Easy");
		Game.Press ("Map_3");
		Assert.NotNull (Play.Find ("Loading(Clone)"));
		Game.Release ();
		Game.Run (1);
		Assert.Equal ("MapLevel", Application.loadedLevelName);
		Assert.Equal (3, SceneManager.GetSceneParameters () ["LEVEL"]);
	}
}
