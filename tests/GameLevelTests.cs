/*
 * Drives a freshly built level through Program.Run commands and checks the resulting positions,
 * velocities, saved values and player settings. xUnit builds a new instance for each test, so the
 * constructor runs every time. It clears PlayerPrefs before Load, so a jump height saved by one
 * test cannot reach the next. It also keeps the Player found at the start, so the reload tests can
 * check that a new object replaced it. Level, input and saved values all live in static state, so
 * each test depends on this reset.
 */
using UnityEngine;
using Xunit;

public class GameLevelTests {

	GameObject player;

	public GameLevelTests () {
		PlayerPrefs.saved.Clear();
		Program.Load();
		player = Program.Find("Player");
	}

	static float Height () {
		return Program.Find("Player").GetComponent<CharacterMotor>().jumping.baseHeight;
	}

	[Fact]
	public void OrbSpinsAboutXAtRotateSpeed () {
		Program.Run("wait 1");
		// About stores the sine of half the angle, so 0.4226, the sine of 25 degrees, means Orb1
		// has turned 50 degrees about x during the 50 frames of wait 1.
		Assert.Equal(0.4226, Program.Find("Orb1").transform.rotation.x, 3);
	}

	[Fact]
	public void DiscTurnsOverPausesThenTurnsBackAgain () {
		Transform disc = Program.Find("Disc").transform;
		// These three waits run 245, 50 and 425 frames.
		Program.Run("wait 4.9");
		Assert.True(disc.rotation.x > 0.99f);
		Program.Run("wait 1");
		Assert.True(disc.rotation.x < 0.99f);
		Program.Run("wait 8.5");
		Assert.True(disc.rotation.x > 0.99f && disc.rotation.w == 0);
	}

	[Fact]
	public void PushSetsHorizontalVelocityTimesTwo () {
		Program.Run("push Box 1 0.2 -0.5");
		Assert.Equal(new Vector3(2, 0, -1), Program.Find("Box").GetComponent<Rigidbody>().velocity);
	}

	[Fact]
	public void PushSkipsDownwardMovesKinematicBodiesAndCollidersWithoutBody () {
		Program.Run("push Box 1 -0.5 0");
		Program.Run("push Crate 1 0 0");
		Program.Run("push Goal 1 0 0");
		Assert.Equal(new Vector3(), Program.Find("Box").GetComponent<Rigidbody>().velocity);
		Assert.Equal(new Vector3(), Program.Find("Crate").GetComponent<Rigidbody>().velocity);
	}

	[Fact]
	public void CollectingAnOrbRaisesJumpMovesRespawnAndSpotlightAndPlaysSound () {
		// Run returns Show's text, so the sound flag is read before Show clears it.
		Assert.Contains("sound True", Program.Run("touch Orb1"));
		Assert.Equal(10, Height());
		Assert.Equal(new Vector3(0, 11, 0), player.GetComponent<PlayerReset>().respawnPosition);
		Assert.Equal(9.8f, Program.Find("Spotlight").transform.position.y, 3);
		Assert.Null(Program.Find("Orb1"));
	}

	[Fact]
	public void OrbIgnoresOtherCollidersAndASecondTouch () {
		GameObject orb = Program.Find("Orb1");
		// Calls OnTriggerEnter directly, with no Step between the two player touches, so a height
		// of 10 rather than 15 shows the second touch was ignored.
		orb.SendMessage("OnTriggerEnter", Program.Find("Box").GetComponent<Collider>());
		Assert.Equal(5, Height());
		orb.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
		orb.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
		Program.Step();
		Assert.Equal(10, Height());
	}

	[Fact]
	public void SoundPlaysOnceEachTimeItIsAsked () {
		player.GetComponent<PlaySound>().playSound = true;
		Assert.Contains("sound True", Program.Run("wait 0.02"));
		Assert.Contains("sound False", Program.Run("wait 0.02"));
	}

	[Fact]
	public void ROrAFallBelowMinus15RespawnsWithTrailCleared () {
		// A y of -14 stays put while -16 returns the player to y 10, so the fall limit lies
		// between them.
		Program.Run("move 5 -14 5");
		Assert.Equal(-14, player.transform.position.y);
		Assert.Equal(30, player.GetComponent<TrailRenderer>().time);
		Program.Run("R");
		Assert.Equal(new Vector3(0.8f, 10, -11.5f), player.transform.position);
		Assert.Equal(0, player.GetComponent<TrailRenderer>().time);
		Program.Run("move 5 -16 5");
		Assert.Equal(10, player.transform.position.y);
	}

	[Fact]
	public void BackspaceSavesHeightFiveAndReloads () {
		PlayerPrefs.SetFloat("jumpHeight", 20);
		Program.Run("Backspace");
		Assert.Equal(5, PlayerPrefs.GetFloat("jumpHeight"));
		Assert.NotSame(player, Program.Find("Player"));
		Assert.Equal(5, Height());
	}

	[Fact]
	public void GoalSavesJumpHeightForTheReloadedLevel () {
		Assert.Equal(5, Height());
		Program.Run("touch Orb1");
		Program.Run("touch Goal");
		Assert.NotSame(player, Program.Find("Player"));
		Assert.Equal(10, Height());
		Assert.NotNull(Program.Find("Orb1"));
	}
}
