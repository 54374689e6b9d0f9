/*
 * Drives the player in level 2 (scene 6) with keys, joystick commands and button messages, and
 * checks its position, its animation clips and sounds, its camera poses, the timed help items and
 * the spawn point chosen from the saved level. Position is a world position, read again on each
 * use because each Game.Level call loads a new player.
 */
using UnityEngine;
using Xunit;

public class PlayerTests {

	static Vector3 Position { get { return Game.Object("Player").transform.position; } }
	static bool Playing (string clip) { return Game.Get<Animation>("Player").IsPlaying(clip); }

	[Fact]
	public void WalksTurnsAndIdles () {
		Game.New();
		Game.Level(2);
		// One second of the up arrow moves the player 2.5 to 3.5 units forward, playing Walk with
		// the walk sound; 2 s after release it is back to Idle.
		Game.Run("key UpArrow 1");
		Assert.InRange(Position.z, 2.5f, 3.5f);
		Assert.True(Playing("Walk"));
		Assert.Equal("walk", Game.Get<AudioSource>("Player").clip.name);
		Game.Run("wait 2");
		Assert.True(Playing("Idle"));

		Game.Run("key LeftArrow 0.5");
		// The left arrow turns the player to a yaw between 340 and 359 and moves it below x 10.
		Assert.True(Position.x < 10);
		Assert.InRange(Game.Object("Player").transform.localEulerAngles.y, 340, 359);

		float z = Position.z;
		// Half a second of "stick 10 0.9" must move the player more than one unit farther forward;
		// "stick 0 0" then releases it.
		Game.Run("stick 10 0.9", "wait 0.5", "stick 0 0");
		Assert.True(Position.z > z + 1);
	}

	[Fact]
	public void WeakOrEdgeJoystickFallsThroughToTheKeys () {
		Game.New();
		Game.Level(2);
		// With "stick 0 0.5" or "stick 45 0.9" the down arrow still moves the player back: below z
		// -1, then below -2.5 in total.
		Game.Run("stick 0 0.5", "key DownArrow 0.5");
		Assert.True(Position.z < -1);
		Game.Run("stick 45 0.9", "key DownArrow 0.5");
		Assert.True(Position.z < -2.5);
	}

	[Fact]
	public void RunsAttacksAndReturnsToIdle () {
		Game.New();
		Game.Level(2);
		Game.Run("send Player RunFastDown", "wait 1");
		Assert.InRange(Position.z, 15, 17);
		Assert.True(Playing("Run"));
		Game.Run("send Player RunFastUp");
		Assert.True(Playing("Idle"));
		Game.Run("send Player BtnAttackDown", "wait 0.04");
		Assert.True(Playing("Attack4"));
		Game.Run("send Player BtnAttackDown_1", "wait 0.04");
		Assert.True(Playing("Attack3"));
		Game.Run("send Player BtnAttackUp", "wait 0.04");
		Assert.True(Playing("Idle"));
	}

	[Fact]
	public void JumpsOnlyWhileWalking () {
		Game.New();
		Game.Level(2);
		// Standing still, a jump leaves y at 0; between two short walks it lifts the player above
		// 0.5.
		Game.Run("send Player jumpUp", "wait 0.02");
		Assert.Equal(0, Position.y);
		Game.Run("key UpArrow 0.1", "send Player jumpUp", "key UpArrow 0.1");
		Assert.True(Position.y > 0.5f);

		Game.Run("wait 2", "key UpArrow 0.1", "send Player jumpUp");
		float z = Position.z;
		// Jumping prints its message, and 1.1 s later the player is exactly one unit farther along
		// z, to three decimal places.
		Assert.Contains("Jump Called !", Game.Run("send Player Jumping"));
		Game.Run("wait 1.1");
		Assert.Equal(z + 1, Position.z, 3);
	}

	[Fact]
	public void DeathPlaysOnceAndStopsAllMovement () {
		Game.New();
		Game.Level(2);
		Game.Run("set PlayerHealth 0", "wait 0.04");
		Assert.True(Playing("Death"));
		// Once Idle replaces it, Death must not start again.
		Game.Get<Animation>("Player").Play("Idle");
		Game.Run("wait 0.1");
		Assert.False(Playing("Death"));
		Game.Level(2);
		// With AnimalDied set, half a second of the up arrow leaves z at 0.
		Game.Run("send Player AnimalDied true", "key UpArrow 0.5");
		Assert.Equal(0, Position.z);
	}

	[Fact]
	public void MainCameraTakesTheIdleThenTheAttackPose () {
		Game.New();
		Game.Level(2);
		var camera = Game.Object("Main Camera").transform;
		Assert.Equal("(3.09, 1.49, 6)", camera.localPosition.ToString());
		Assert.Equal("(0, 206.52, 0)", camera.localEulerAngles.ToString());
		Game.Run("send Player BtnRunDown");
		Assert.Equal("(0, 3.17, -7.76)", camera.localPosition.ToString());
		Assert.Equal("(7.1, 0, 0)", camera.localEulerAngles.ToString());

		// Level 1 loads scene 5, whose camera starts at a different pose.
		Game.Level(1);
		Assert.Equal("(0, 2, -6)", Game.At("Main Camera"));
	}

	[Fact]
	public void HelpItemsShowOneASecondAndHideButTheLast () {
		Game.New();
		Game.Level(2);
		// Items appear about one a second: at 0.5 s only the first, by 2.1 s the third; hiding
		// removes all but the last.
		Game.Run("send Player showHelpScreenItems", "wait 0.5");
		Assert.True(Game.Shown("HelpItem1"));
		Assert.False(Game.Shown("HelpItem2"));
		Game.Run("wait 1.6");
		Assert.True(Game.Shown("HelpItem3"));
		Game.Run("send Player hideHelpScreenItems", "wait 2.1");
		Assert.False(Game.Shown("HelpItem1") || Game.Shown("HelpItem2"));
		Assert.True(Game.Shown("HelpItem3"));
	}

	[Fact]
	public void StartsAtTheSavedLevelsSpawnPoint () {
		Game.New();
		// Saved level 3 puts the player on Spawn3.
		PlayerPrefs.SetInt("level", 3);
		Game.Level(2);
		Assert.Equal(Game.Object("Spawn3").transform.position.ToString(), Position.ToString());
	}
}
