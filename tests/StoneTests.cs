/*
 * Drops a stone at the start cell, walks away and back to take it up, then taps pickup again with
 * no stone, which must print no receiver or exception lines.
 */
using UnityEngine;
using Xunit;

public class StoneTests {
	[Fact]
	public void DropLeavesAStoneUnderThePlayerAndPickupTakesItBackOrDoesNothing () {
		Play.Start ();
		Play.OpenMap (1, 6, Play.Maze (11, "18", "170"));
		Play.Do ("tap DropButton");
		Assert.Equal (1, Play.Count ("Sound: AudioManager source 1 plays"));
		Assert.Equal (Play.Cell (11, 1, 1), GameObject.Find ("Stone(Clone)").transform.position);
		Play.Do ("hold ArrowRight 0.2", "hold ArrowLeft 0.2", "tap PickupButton");
		Assert.Equal (1, Play.Count ("Sound: AudioManager source 2 plays"));
		Assert.Null (GameObject.Find ("Stone(Clone)"));
		Play.Do ("tap PickupButton");
		Assert.DoesNotContain ("receiver", Play.output.ToString ());
		Assert.DoesNotContain ("Exception", Play.output.ToString ());
	}
}
