using System.Linq;
using UnityEngine;
using Xunit;

public class HazardTests
{
	static GameObject Player { get { return GameObject.FindGameObjectWithTag ("Player"); } }

	/// <summary>The animal walks to a point, as the joystick would carry it.</summary>
	static void MoveTo (Vector3 point)
	{
		// The offset is target minus current position; from (0,0,0) to (3,0,4) it asks for a move
		// of (3,0,4).
		Player.GetComponent<CharacterController> ().Move (point - Player.transform.position);
	}

	static float Fill { get { return Play.Find ("Healthbar").GetComponent<UnityEngine.UI.Image> ().fillAmount; } }

	[Fact]
	public void HuntersShootEveryHalfSecondUntilTheAnimalDies ()
	{
		using (Play play = Play.InLevel (1, 1)) {
			GameObject hunter = Play.Find ("hunter");
			play.Do ("wait 0.5");
			// Ten units toward -z of the hunter is within range; the out-of-range test below uses
			// 20.3 and expects Idle.
			MoveTo (hunter.transform.position - new Vector3 (0, 0, 10));
			play.Do ("wait 0.1");
			Assert.Equal ("Shot_Rifle", hunter.animation.playing);
			Assert.Contains ("sound AkShot", play.Show ());
			// One shot leaves 1 - 4/99 ≈ 0.9596 and a second leaves 0.9596 - 4/98 ≈ 0.9188, both
			// to four decimals, with HealthCount at 98.
			Assert.Equal (1f - 4f / 99, Fill, 4);
			// The animal stands toward -z of the hunter, so facing it means a heading of 180
			// degrees.
			Assert.Equal (180f, hunter.transform.eulerAngles.y, 1);
			play.Do ("wait 0.5");
			Assert.Equal (1f - 4f / 99 - 4f / 98, Fill, 4);
			Assert.Equal (98, StaticVariables.HealthCount);
			// About twenty shots empty the bar.
			play.Do ("wait 11");
			Assert.Equal (0f, Fill);
			string shown = play.Show ();
			Assert.Contains ("clip Death", shown);
			// The bar is empty and Death plays, but the fail screen must not show yet.
			Assert.DoesNotContain ("LevelFail", shown);
			Assert.DoesNotContain ("PauseButton", shown);
			GameObject camera = Play.Find ("Main Camera");
			Assert.False (camera.GetComponent<SmoothFollowOld> ().enabled);
			Assert.True (camera.GetComponent<CameraRotation> ().enabled);
			Vector3 seen = camera.transform.position;
			play.Do ("wait 0.5");
			Assert.NotEqual (seen, camera.transform.position);
			// The camera must move, yet keep the same distance to the animal to two decimals, so
			// it circles around the animal.
			Assert.Equal (Vector3.Distance (seen, Player.transform.position), Vector3.Distance (camera.transform.position, Player.transform.position), 2);
			play.Do ("wait 4");
			shown = play.Show ();
			// Four seconds later the fail screen shows, the buttons are gone and time is frozen.
			Assert.Contains ("LevelFail", shown);
			Assert.Contains ("RestartBtn", shown);
			Assert.DoesNotContain ("buttons", shown);
			Assert.Contains ("timeScale 0", shown);
			// A restart starts again from full health.
			play.Do ("click GameManager.Restart\nwait 1\nclick GameManager.CameraMoveToPlayer\nwait 0.5");
			MoveTo (Play.Find ("hunter").transform.position - new Vector3 (0, 0, 10));
			play.Do ("wait 0.1");
			// The first shot after the restart must again take 4/99, so health starts from full
			// rather than from zero.
			Assert.Equal (1f - 4f / 99, Fill, 4);
		}
	}

	[Fact]
	public void TheLionFailsWithoutDying ()
	{
		using (Play play = Play.InLevel (4, 3)) {
			MoveTo (Play.Find ("hunter").transform.position - new Vector3 (0, 0, 5));
			// At five units the bar empties within twelve seconds, yet the lion must not play
			// Death and the follow camera stays on; 4.1 seconds more must bring the fail screen.
			play.Do ("wait 12");
			Assert.Equal (0f, Fill);
			Assert.NotEqual ("Death", Player.animation.playing);
			Assert.True (Play.Find ("Main Camera").GetComponent<SmoothFollowOld> ().enabled);
			play.Do ("wait 4.1");
			Assert.Contains ("LevelFail", play.Show ());
		}
	}

	[Fact]
	public void AHunterOutOfRangeStandsIdle ()
	{
		using (Play play = Play.InLevel (1, 1)) {
			GameObject hunter = Play.Find ("hunter");
			// At 20.3 units the hunter must stay Idle and the bar full after a whole second.
			MoveTo (hunter.transform.position - new Vector3 (0, 0, 20.3f));
			play.Do ("wait 1");
			Assert.Equal ("Idle", hunter.animation.playing);
			Assert.Equal (1f, Fill);
		}
	}

	[Fact]
	public void PeopleAndVehiclesScoreOnContact ()
	{
		using (Play play = Play.InLevel (3, 4)) {
			GameObject human = Play.Find ("humans 1");
			hoMove path = human.GetComponentInParent<hoMove> ();
			string shown = play.Do ("wait 0.5\nbump humans 1\nwait 0.1\nshow");
			// Points go 10, 25, 35 and 50 after a human, a bus, a car and a signal, so these are
			// worth 10, 15, 10 and 15 out of 250.
			Assert.Contains ("text Points: 10/250", shown);
			Assert.Contains ("sound Enemy", shown);
			Assert.Contains ("bloodSplatters(Clone)", shown);
			Assert.Equal (1, GameManager.Instance.GameScore);
			Assert.Null (Play.Find ("humans 1"));
			// The blood splatter must be gone half a second later.
			Assert.DoesNotContain ("bloodSplatters(Clone)", play.Do ("wait 0.5\nshow"));
			play.Do ("wait 9.5");
			// About ten seconds after the bump, the human must be back and its path moving again.
			Assert.NotNull (Play.Find ("humans 1"));
			Assert.True (path.moving);

			GameObject bus = Play.Find ("bus 1");
			play.Do ("wait 0.6\nbump bus 1\nwait 0.1");
			Assert.Contains ("text Points: 25/250", play.Show ());
			Assert.Contains ("sound Crash", play.Show ());
			Assert.False (bus.GetComponentInParent<hoMove> ().moving);
			Assert.False (bus.GetComponent<Rigidbody> ().isKinematic);
			Assert.False (bus.GetComponentInChildren<WheelRotationScript> ().enabled);
			play.Do ("bump car 1\nwait 0.1");
			Assert.Contains ("text Points: 35/250", play.Show ());
			GameObject signal = Play.Find ("signals 1");
			play.Do ("bump signals 1\nwait 0.5");
			Assert.Contains ("text Points: 50/250", play.Show ());
			Assert.True (signal.transform.position.y < -0.5f, "the signal falls");
			// Each scores once.
			play.Do ("bump humans 2\nbump bus 1\nbump car 1\nbump signals 1\nwait 0.1");
			// A second human adds 10 (50 to 60), while repeat bumps of bus 1, car 1 and signals 1
			// add nothing.
			Assert.Contains ("text Points: 60/250", play.Show ());
		}
	}

	[Fact]
	public void PreyAndHuntersAreCountedAndRemoved ()
	{
		using (Play play = Play.InLevel (2, 2)) {
			GameObject deer = Play.Find ("Deer");
			play.Do ("bump Deer\nbump Wolf\nbump hunter\nwait 0.1");
			Assert.True (deer.GetComponent<DeerNdWolfDeadCheck> ().isDead);
			Assert.False (deer.GetComponentInParent<hoMove> ().moving);
			Assert.Equal (1, Lion_Manager.Instance.DeerScore);
			Assert.Equal (1, Lion_Manager.Instance.WolfScore);
			string shown = play.Show ();
			Assert.Contains ("text Points: 60/150", shown);
			// The leading space and trailing comma match the deer as an entry in the shown object
			// list, so it must no longer be listed.
			Assert.DoesNotContain (" Deer,", shown);
			Assert.Null (Play.Find ("hunter"));
			Assert.Equal (1, GameManager.Instance.hunterScore);
		}
	}

	[Fact]
	public void ATrucksHunterIsThrownDownOnce ()
	{
		using (Play play = Play.InLevel (4, 4)) {
			GameObject truck = Play.Find ("Truck 1");
			GameObject man = truck.transform.FindChild ("hunterPrefab").gameObject;
			play.Do ("bump Truck 1\nwait 0.1");
			// A null parent means the man was detached from the truck.
			Assert.Null (man.transform.parent);
			Assert.Equal ("Death", man.animation.playing);
			Assert.False (man.GetComponent<Hunter_Status> ().Alive);
			Assert.NotNull (man.GetComponent<Rigidbody> ());
			Assert.Equal ("car", truck.tag);
			Assert.Contains ("text HuntScore: 1/4", play.Show ());
			// Bumping Truck 1 again must not count: only Truck 2 raises the score to 2, and after
			// two seconds the man must be inactive.
			play.Do ("bump Truck 2\nbump Truck 1\nwait 2");
			Assert.Contains ("text HuntScore: 2/4", play.Show ());
			Assert.False (man.activeSelf);
		}
	}

	[Fact]
	public void TheLevelTwoGoalCountsAsATriggerToo ()
	{
		using (Play play = Play.InLevel (1, 2)) {
			play.Do ("bump level2 gate\nwait 0.1");
			Assert.Contains ("LevelCompletionText[1]", play.Show ());
		}
	}

	[Theory]
	[InlineData (1, true)]
	[InlineData (5, false)]
	public void AHurdlePipeFailsTheLevelThreeSecondsLater (int animal, bool dies)
	{
		using (Play play = Play.InLevel (animal, 1)) {
			GameObject pipe = Play.Find ("hurdlePipe");
			// For the cheetah (1) the pipe kills, with the Death clip, the circling camera and
			// IsPlayerDead; for the dog (5) none of these happen. In both cases the fail screen
			// must wait about three seconds.
			string shown = play.Do ("bump hurdlePipe\nwait 0.5\nshow");
			Assert.Null (pipe.transform.parent);
			Assert.True (pipe.transform.position.y < 0);
			Assert.DoesNotContain ("buttons", shown);
			Assert.Equal (dies, shown.Contains ("clip Death"));
			Assert.Equal (dies, Play.Find ("Main Camera").GetComponent<CameraRotation> ().enabled);
			Assert.Equal (dies, StaticVariables.IsPlayerDead);
			Assert.DoesNotContain ("LevelFail", shown);
			play.Do ("wait 2.6");
			shown = play.Show ();
			Assert.Contains ("LevelFail", shown);
			Assert.Contains ("timeScale 0", shown);
			play.Do ("bump hurdlePipe");
			// A second bump after the fail, followed by three seconds, must leave exactly one
			// LevelFail in the text returned by that later Do.
			Assert.Single (System.Text.RegularExpressions.Regex.Matches (play.Do ("wait 3\nshow"), "LevelFail"));
		}
	}

	[Fact]
	public void NearbyPeopleRunAndWalkAgainFurtherAway ()
	{
		using (Play play = Play.InLevel (1, 1)) {
			GameObject human = Play.Find ("humans 3");
			MoveTo (human.transform.position + new Vector3 (5, 0, 0));
			play.Do ("wait 0.1");
			Assert.Equal ("Run", human.animation.playing);
			MoveTo (human.transform.position + new Vector3 (10.5f, 0, 0));
			play.Do ("wait 0.1");
			Assert.Equal ("Run", human.animation.playing);
			MoveTo (human.transform.position + new Vector3 (11.3f, 0, 0));
			play.Do ("wait 0.1");
			// Run at 5 and 10.5 units and Walk at 11.3 place the switch somewhere between 10.5 and
			// 11.3.
			Assert.Equal ("Walk", human.animation.playing);
		}
	}

	[Fact]
	public void PreyFleesOnceTheAnimalsWalk ()
	{
		using (Play play = Play.InLevel (4, 1)) {
			GameObject deer = Play.Find ("Deer");
			hoMove path = deer.GetComponentInParent<hoMove> ();
			Assert.Equal ("walk", deer.animation.playing);
			MoveTo (deer.transform.position + new Vector3 (20, 0, 0));
			play.Do ("wait 0.1");
			Assert.Equal (2f, path.speed);
			MoveTo (deer.transform.position + new Vector3 (10, 0, 0));
			play.Do ("wait 0.1");
			// At 20 units the deer's path keeps speed 2; at 10 it must switch to 15 and the run
			// clip.
			Assert.Equal (15f, path.speed);
			Assert.Equal ("run", deer.animation.playing);
		}
	}

	[Theory]
	[InlineData (1, "Thief")]
	[InlineData (4, "Idiotmen")]
	public void TheThiefAndTheMenFleeTheDog (int level, string name)
	{
		using (Play play = Play.InLevel (5, level)) {
			GameObject target = Play.Find (name);
			hoMove path = target.GetComponentInParent<hoMove> ();
			Assert.Equal ("Walk", target.animation.playing);
			MoveTo (target.transform.position + new Vector3 (10, 0, 0));
			play.Do ("wait 0.1");
			Assert.Equal (15f, path.speed);
			Assert.Equal ("Run", target.animation.playing);
		}
	}
}
