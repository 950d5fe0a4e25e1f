/*
 * Checks the back command: each press returns one screen, and on the title it destroys the banner
 * exactly once and requests quit.
 */
using UnityEngine;
using Xunit;

public class BackTests {
	[Fact]
	public void BackReturnsOneScreenAPressAndOnTitleDestroysTheBannerAndQuits () {
		Play.Start ();
		Play.Do ("tap Play", "tap Easy", "back");
		Assert.Equal ("DifficultySelect", Application.loadedLevelName);
		Play.Do ("tap Easy", "tap Back", "back");
		Assert.Equal ("Title", Application.loadedLevelName);
		Assert.False (Application.quitRequested);
		Play.Do ("back");
		Assert.Equal (1, Play.Count ("Banner (stand-in) destroyed"));
		Assert.True (Application.quitRequested);
	}
}
