/*
 * After one step right, checks that the main camera and the mask share the player's x and y, and
 * that the mask's scale differs from its value read before the step.
 */
using UnityEngine;
using Xunit;

public class CameraTests {
	[Fact]
	public void TheCameraStaysOnThePlayerAndTheTorchFollowsItAndFlickers () {
		Play.Start ();
		Play.OpenMap (1, 5, Play.Maze (11, "18", "170"));
		Transform mask = GameObject.Find ("Mask").transform;
		Vector3 scale = mask.localScale;
		Play.Do ("hold ArrowRight 0.2");
		Vector3 player = GameObject.Find ("Player").transform.position, camera = Camera.main.transform.position;
		Assert.Equal (Play.Cell (11, 1, 2), player);
		Assert.Equal (player.x, camera.x);
		Assert.Equal (player.y, camera.y);
		Assert.Equal (player.x, mask.position.x);
		Assert.Equal (player.y, mask.position.y);
		Assert.NotEqual (scale, mask.localScale);
	}
}
