/*
 * Drives levels through Play's newline-separated command scripts (touches, drags, lifts, mouse
 * presses, waits and clicks on named handlers) and checks the player's clip, position and heading,
 * along with the shared StaticVariables flags, camera settings and the text that Show returns.
 * Each test opens its level in a using block, so the Play is disposed when the block ends. Player
 * and Clip look up the Player-tagged object again on every read, so they always follow the current
 * one. Wait times are in seconds and touch coordinates in pixels.
 */
using UnityEngine;
using Xunit;

public class ControlTests
{
	/// <summary>Plays the chosen animal's level from the menus and presses the objective's OK.</summary>
	static Transform Player { get { return GameObject.FindGameObjectWithTag ("Player").transform; } }
	/// <summary>
	/// If no active object carries the Player tag, FindGameObjectWithTag gives null and these
	/// properties throw, so every assertion that uses them assumes a live, active player with an
	/// Animation.
	/// </summary>
	static string Clip { get { return Player.animation.playing; } }

	[Fact]
	public void TouchJoystickDrivesTheAnimalByHowFarTheKnobIsPulled ()
	{
		using (Play play = Play.InLevel (1, 1)) {
			SmoothFollowOld follow = Play.Find ("Main Camera").GetComponent<SmoothFollowOld> ();
			// The offset is set before any touch; the first touch must carry it into the animal's
			// heading (30 degrees about y, to one decimal) and reset it to 0.
			follow.angle_offsetX = 30;
			Transform busWheel = Play.Find ("bus 1 wheel").transform;
			Vector3 spun = busWheel.localEulerAngles;
			// The knob rests at (120, 96) pixels.
			play.Do ("wait 0.1\ntouch 120 96\nwait 0.1");
			Assert.Equal (30f, Player.eulerAngles.y, 1);
			Assert.Equal (0f, follow.angle_offsetX);
			Assert.NotEqual (spun, busWheel.localEulerAngles);
			// A pull from 96 to 105, 9 pixels above rest, must give Walk; slow keeps only the z
			// reached after this second and serves as the walking yardstick below.
			play.Do ("drag 120 105\nwait 1");
			Assert.Equal ("Walk", Clip);
			float slow = Player.position.z;
			Assert.True (StaticVariables.IsRotating);
			// A pull from 96 to 144 is 48 pixels and must give Run; in the next second the
			// distance covered must exceed five times the walking z.
			play.Do ("drag 120 144\nwait 1");
			Assert.Equal ("Run", Clip);
			Vector3 before = Player.position;
			play.Do ("wait 1");
			float run = Vector3.Distance (before, Player.position);
			Assert.True (run > 5 * slow, "running covers more ground than walking: " + run + " against " + slow);
			// Pulled down, it backs away.
			before = Player.position;
			play.Do ("drag 120 46\nwait 1");
			Vector3 moved = Player.position - before;
			// The dot product of the ground move with the forward direction is negative only for a
			// backward move; with forward (0,0,1) and a move of (0,0,-2) it is -2.
			Assert.True (moved.x * Player.forward.x + moved.z * Player.forward.z < 0);
			Assert.Equal ("Walk", Clip);
			// A sideways pull turns it.
			float heading = Player.eulerAngles.y;
			play.Do ("drag 150 110\nwait 0.5");
			// Mathf.Repeat folds the change into 0 to 360, so a turn from 350 to 10 degrees counts
			// as 20, not -340.
			Assert.True (Mathf.Repeat (Player.eulerAngles.y - heading, 360) > 5);
			play.Do ("lift\nwait 0.1");
			Assert.Equal ("Idle", Clip);
			Assert.False (StaticVariables.IsRotating);
			// After the lift, the knob's object must be back at a height of 0.2 (to three
			// decimals), and the last half second must leave the animal exactly where it stopped.
			Assert.Equal (0.2f, Play.Find ("PlayerJoyStick").transform.position.y, 3);
			Vector3 rest = Player.position;
			play.Do ("wait 0.5");
			Assert.Equal (rest, Player.position);
		}
	}

	[Fact]
	public void CartWheelsSpinWhileTheJoystickMovesTheHorse ()
	{
		using (Play play = Play.InLevel (2, 5)) {
			Transform wheel = Play.Find ("cart wheel").transform;
			Quaternion still = wheel.localRotation;
			play.Do ("wait 0.1");
			// The wheel must not move at all without input, so the later inequality can only come
			// from the drag; only its x component is compared there.
			Assert.Equal (still, wheel.localRotation);
			play.Do ("touch 120 96\ndrag 120 144\nwait 0.1");
			Assert.NotEqual (still.x, wheel.localRotation.x);
		}
	}

	[Fact]
	public void MouseJoystickDrivesWhileTheButtonIsHeldOnADesktop ()
	{
		using (Play play = Play.InLevel (5, 3, RuntimePlatform.WindowsPlayer)) {
			// The mouse knob rests at (280, 96) pixels.
			play.Do ("mouse down 280 144\nwait 1");
			Assert.Equal ("Run", Clip);
			Assert.True (Player.position.z > 1);
			play.Do ("mouse up 280 144\nwait 0.1");
			Assert.Equal ("Idle", Clip);
			Vector3 rest = Player.position;
			play.Do ("wait 0.5");
			Assert.Equal (rest, Player.position);
			// Pressed off the texture, nothing moves.
			play.Do ("mouse down 500 400\nwait 0.5");
			Assert.Equal (rest, Player.position);
		}
	}

	[Fact]
	public void MouseJoystickFollowsTheFingerThatTouchedItOnAndroid ()
	{
		using (Play play = Play.InLevel (5, 3)) {
			// A touch at (280, 140) lands 44 pixels above the mouse knob's rest and must be enough
			// for Run without any drag.
			play.Do ("touch 280 140\nwait 1");
			Assert.Equal ("Run", Clip);
			float z = Player.position.z;
			Assert.True (z > 1);
			play.Do ("lift\nwait 0.1");
			Assert.Equal ("Idle", Clip);
			// The || makes the assertion fail if either flag is still set after the lift.
			Assert.False (StaticVariables.IsRotating || StaticVariables.isHorseMoving);
			Assert.Equal (0.2f, Play.Find ("PlayerJoyStickMouse").transform.position.y, 3);
		}
	}

	[Fact]
	public void JumpLiftsTheAnimalWhileTheClipPlaysThenPullsItDown ()
	{
		using (Play play = Play.InLevel (1, 1)) {
			CharacterMotor motor = Player.GetComponent<CharacterMotor> ();
			// The jump button in front of the camera, hit by a tap's ray.
			play.Do ("touch 608 129\nwait 0.3");
			Assert.Equal ("Jump", Clip);
			Assert.True (Player.position.y > 0.5f, "in the air: " + Player.position.y);
			Assert.True (motor.inputJump);
			play.Do ("lift\nwait 0.8");
			Assert.Equal ("Idle", Clip);
			// Right after the clip, gravity must read 500 and the height 0; 0.3 seconds later it
			// must be back at 10, so the strong pull lasts only briefly.
			Assert.Equal (500f, motor.movement.gravity);
			Assert.Equal (0f, Player.position.y);
			play.Do ("wait 0.3");
			Assert.Equal (10f, motor.movement.gravity);
			// A tap elsewhere does not jump.
			play.Do ("touch 400 400\nwait 0.1");
			Assert.Equal ("Idle", Clip);
			// A second tap during the clip jumps for a whole clip from that tap.
			play.Do ("lift\nwait 0.1\ntouch 608 129\nlift\nwait 0.6\ntouch 608 129\nlift\nwait 0.6");
			// At this check, 1.2 seconds have passed since the first tap, later than the 1.1 at
			// which the earlier jump was already Idle, so Jump can only still play if the second
			// tap, 0.6 seconds ago, restarted it.
			Assert.Equal ("Jump", Clip);
		}
	}

	[Fact]
	public void AttackPlaysOnceThenIdle ()
	{
		using (Play play = Play.InLevel (4, 3)) {
			play.Do ("touch 608 240\nwait 0.1");
			Assert.Equal ("Attack", Clip);
			Assert.True (StaticVariables.isHorseAnimatingJumporRearUp);
			play.Do ("lift\nwait 1");
			Assert.Equal ("Idle", Clip);
			Assert.False (StaticVariables.isHorseAnimatingJumporRearUp);
			// Clicking the handler by name, with no touch and no wait, must start Attack at once.
			play.Do ("click Attack.AttackAnimation");
			Assert.Equal ("Attack", Clip);
			// A restart during the attack, finger on the joystick, drops its coroutine and the
			// joystick's lift; the next run neither spins the wheels nor stops animating.
			play.Do ("touch 120 96\ndrag 120 150\nclick GameManager.Restart\nlift\nwait 3.5\nclick Lion_Manager.CameraToPlayer\nwait 0.1");
			Assert.False (StaticVariables.IsRotating);
			play.Do ("touch 120 96\ndrag 120 150\nwait 1");
			Assert.Equal ("Run", Clip);
		}
	}

	[Fact]
	public void PauseMenuFreezesAndResumesRestartsOrLeaves ()
	{
		using (Play play = Play.InLevel (1, 1)) {
			string shown = play.Do ("click GameManager.PauseBtn\nshow");
			Assert.Contains ("[ad] StartApp interstitial", shown);
			Assert.Contains ("timeScale 0", shown);
			Assert.Contains ("PauseObj", shown);
			Assert.DoesNotContain ("buttons", shown);
			Assert.DoesNotContain ("JumpBtn", shown);
			Assert.DoesNotContain ("PauseButton", shown);
			Assert.False (Play.Find ("MiniMap").GetComponent<Camera> ().enabled);
			// The clock is read before a one-second wait and must be unchanged after it, because
			// time is scaled to 0 while paused.
			float left = StaticVariables.TimeForWave;
			play.Do ("wait 1");
			Assert.Equal (left, StaticVariables.TimeForWave);
			shown = play.Do ("click PauseMenuButtons.ResumePressed\nshow");
			Assert.Contains ("timeScale 1", shown);
			Assert.DoesNotContain ("PauseObj", shown);
			// The exact text "buttons, PlayerJoyStick" requires the two names to appear side by
			// side in the shown list.
			Assert.Contains ("buttons, PlayerJoyStick", shown);
			Assert.Contains ("JumpBtn", shown);
			Assert.Contains ("PauseButton", shown);
			Assert.True (Play.Find ("MiniMap").GetComponent<Camera> ().enabled);
			// Bumping the hunter wins this level (see the cheetah level tests), so after
			// RestartPressed the objective must show and no completion text.
			play.Do ("bump hunter\nclick PauseMenuButtons.RestartPressed\nwait 0.6");
			shown = play.Show ();
			Assert.Contains ("ObjectiveText[0]", shown);
			Assert.DoesNotContain ("LevelCompletionText", shown);
			play.Do ("click PauseMenuButtons.MainMenuPressed\nwait 0.1");
			Assert.Contains ("scene MainMenuScene", play.Show ());
		}
	}

	[Fact]
	public void FailAndCompletionScreensRestartOrGoBack ()
	{
		using (Play play = Play.InLevel (4, 1)) {
			// With 1.1 seconds left on the clock, the fail screen must already be listed after a
			// one-second wait.
			StaticVariables.TimeForWave = 1.1f;
			play.Do ("wait 1");
			Assert.Contains ("LevelFail", play.Show ());
			play.Do ("click GameManager.Restart\nwait 0.1");
			string shown = play.Show ();
			Assert.Contains ("timeScale 1", shown);
			Assert.DoesNotContain ("LevelFail", shown);
			// Restart must refill the clock; the comparison uses zero decimals, so any value that
			// rounds to 75 passes.
			Assert.Equal (75f, StaticVariables.TimeForWave, 0);
			play.Do ("click GameManager.BackButton\nwait 0.1");
			Assert.Contains ("scene LevelSelection", play.Show ());
		}
	}

	[Fact]
	public void TimeTextCountsTheLevelsTimeDown ()
	{
		using (Play play = Play.InLevel (1, 1)) {
			// 04:19 is 259 whole seconds, one below the 260 that the level tests expect for this
			// level; ten seconds later the text must read 04:09 and the clock must round to 250.
			Assert.Contains ("text timeTxt: 04:19", play.Show ());
			play.Do ("wait 10");
			Assert.Contains ("text timeTxt: 04:09", play.Show ());
			Assert.Equal (249.9f, StaticVariables.TimeForWave, 0);
		}
	}

	[Fact]
	public void CamerasFollowTheAnimalAndTheMinimapKeepsItsHeight ()
	{
		using (Play play = Play.InLevel (1, 1)) {
			play.Do ("bump car 2\nwait 0.1");
			Vector3 animal = Player.position, camera = Play.Find ("Main Camera").transform.position;
			// The camera must sit 2.89 behind the animal in z and 1.94 above it (0.94 plus 1),
			// each to one decimal; 0.94 is also the cheetah's follow height in free mode.
			Assert.Equal (animal.z - 2.89f, camera.z, 1);
			Assert.Equal (animal.y + 0.94f + 1f, camera.y, 1);
			Transform miniMap = Play.Find ("MiniMap").transform;
			Assert.Equal (animal.x, miniMap.position.x, 3);
			Assert.Equal (animal.z, miniMap.position.z, 3);
			// The minimap must match the animal's x and z but stay exactly 50 high.
			Assert.Equal (50f, miniMap.position.y);
			Assert.Contains ("gui [box 600,0 200x120]", play.Show ());
		}
	}

	/// <summary>How far the arrow is turned from facing the target, on the ground plane.</summary>
	static float Off (string arrow, string target)
	{
		Transform a = Play.Find (arrow).transform;
		Vector3 to = Play.Find (target).transform.position - a.position;
		to.y = 0;
		return Vector3.Distance (a.forward, to.normalized);
	}

	[Fact]
	public void ArrowsTurnTowardTheirLevelsTarget ()
	{
		using (Play play = Play.InLevel (1, 1)) {
			Assert.Equal (0f, Off ("CheetaArrow", "hunter"), 3);
		}
		using (Play play = Play.InLevel (2, 4)) {
			Assert.Equal (0f, Off ("ArrowShow", "capsule"), 3);
		}
		using (Play play = Play.InLevel (4, 2)) {
			Assert.Equal (0f, Off ("LionArrow", "Wolf"), 3);
		}
		using (Play play = Play.InLevel (4, 3)) {
			// Find returns null for an object that is absent, destroyed or inactive, so any of
			// these passes.
			Assert.Null (Play.Find ("LionArrow"));
		}
		using (Play play = Play.InLevel (5, 2)) {
			Assert.Equal (0f, Off ("DogArrow", "bag"), 3);
			play.Do ("bump bag\nwait 0.1");
			// After the bag is bumped, the same arrow must turn to BagDes instead.
			Assert.Equal (0f, Off ("DogArrow", "BagDes"), 3);
		}
	}
}
