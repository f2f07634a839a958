/*
 * Plays every level of all five animals to its goal and checks the start framing, objectives,
 * clock, win and fail screens, saved progress and level selection. Start opens a level through
 * Play.InLevel as Android with the given objective delay. Bump turns a list of names into one bump
 * command each, followed by a single 0.1-second wait. AssertWon then checks the completion text,
 * the saved pref and the later time freeze. Prefs holds one pref key per animal, indexed by animal
 * − 1.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
	static readonly string[] Prefs = Play.Prefs;

	static Play Start (int animal, int level, float objectiveDelay) { return Play.InLevel (animal, level, RuntimePlatform.Android, objectiveDelay); }

	static string Bump (Play play, params string[] names)
	{
		// Bump(play, "hunter", "hunter 2") sends "bump hunter\nbump hunter 2\nwait 0.1", so every
		// bump lands before the one wait.
		return play.Do (string.Join ("\n", names.Select (n => "bump " + n)) + "\nwait 0.1");
	}

	/// <summary>The level's completion text shows, the next level is saved, and time freezes half a second later.</summary>
	static void AssertWon (Play play, int animal, int level, int saved)
	{
		string shown = play.Show ();
		// Completion texts are numbered from 0, hence level − 1.
		Assert.Contains ("LevelCompletionText[" + (level - 1) + "]", shown);
		// Exactly one of LevelCompletionText[0] to [5] may exist, so if another level's text also
		// shows, the check fails.
		Assert.Single (Enumerable.Range (0, 6).Where (i => Play.Find ("LevelCompletionText[" + i + "]") != null));
		// The pref is matched with a space on both sides, so a saved 2 cannot match 20.
		Assert.Contains (" " + Prefs [animal - 1] + "=" + saved + " ", shown);
		Assert.Contains ("OkBynCompleteLevel", shown);
		Assert.Contains ("timeScale 0", play.Do ("wait 0.5\nshow"));
	}

	static string[] Names (string prefix, int count)
	{
		// Names("hunter", 3) gives hunter, hunter 2 and hunter 3; a count of 1 gives just the
		// prefix, and 0 throws because Range rejects the count of -1.
		return new[] { prefix }.Concat (Enumerable.Range (2, count - 1).Select (i => prefix + " " + i)).ToArray ();
	}

	[Theory]
	[InlineData (1, 1, 0.5f, "hunter", 260)]
	[InlineData (2, 3, 0.5f, "PonyHorse", 300)]
	[InlineData (3, 1, 3f, "DinoTarget", 240)]
	[InlineData (4, 2, 3f, "Wolf", 75)]
	[InlineData (5, 3, 3f, "bomb", 180)]
	public void LevelStartShowsTheAnimalFramesTheSubjectAndShowsTheObjectiveAfterTheDelay (int animal, int level, float delay, string subject, int seconds)
	{
		using (Play play = Play.AtLevel (animal, level)) {
			// The full clock for the level, rounded to whole seconds.
			Assert.Equal (seconds, StaticVariables.TimeForWave, 0);
			Assert.Equal (subject, Play.Find ("Main Camera").GetComponent<SmoothFollowOld> ().target.name);
			string shown = play.Show ();
			Assert.Contains ("player " + new[] { "Cheetah", "Horse", "Dinosaur", "Lion", "Dog" } [animal - 1], shown);
			Assert.DoesNotContain ("objectice_Image", shown);
			play.Do ("wait " + delay);
			shown = play.Show ();
			Assert.Contains ("objectice_Image", shown);
			// The cheetah uses ObjectiveText, the dog ObjectivesDog and the other animals
			// Objectives, each numbered from 0.
			Assert.Contains ((animal == 1 ? "ObjectiveText[" : animal == 5 ? "ObjectivesDog[" : "Objectives[") + (level - 1) + "]", shown);
		}
	}

	[Theory]
	[InlineData (1)]
	[InlineData (2)]
	public void IntroSphereArrivesOrIsSkippedBeforeTheObjective (int animal)
	{
		string skip = animal == 1 ? "GameManager.ObjectiveLevel2" : "horse_manager.ObjectiveLevel1Horse";
		int level = animal == 1 ? 2 : 1;
		using (Play play = Play.AtLevel (animal, level)) {
			Assert.Contains ("SkipButton", play.Show ());
			// Without a skip, the objective must appear between 3 and 3.5 seconds; the second Play
			// clicks the skip handler and must show it at once with SkipButton gone.
			play.Do ("wait 3");
			Assert.DoesNotContain ("objectice_Image", play.Show ());
			play.Do ("wait 0.5");
			Assert.Contains ("objectice_Image", play.Show ());
		}
		using (Play play = Play.AtLevel (animal, level)) {
			play.Do ("click " + skip);
			string shown = play.Show ();
			Assert.Contains ("objectice_Image", shown);
			Assert.DoesNotContain ("SkipButton", shown);
		}
	}

	[Fact]
	public void CheetahLevels ()
	{
		using (Play play = Start (1, 1, 0.5f)) {
			string shown = play.Show ();
			Assert.Contains ("text HuntScore: 0/1", shown);
			// "04:1" accepts anything from 04:10 to 04:19.
			Assert.Contains ("text timeTxt: 04:1", shown);
			Assert.Contains ("player Cheetah", shown);
			Bump (play, "hunter");
			AssertWon (play, 1, 1, 2);
		}
		using (Play play = Start (1, 2, 3.5f)) {
			Bump (play, "level2");
			AssertWon (play, 1, 2, 3);
		}
		using (Play play = Start (1, 3, 0.5f)) {
			// Spawned hunters carry the (Clone) suffix; level 3 must start with two of them.
			Assert.Equal (2, GameObject.FindGameObjectsWithTag ("hunter").Count (h => h.name.EndsWith ("(Clone)")));
			Bump (play, "hunter", "hunter 2");
			Assert.DoesNotContain ("LevelCompletionText", play.Show ());
			Bump (play, "hunter 3");
			AssertWon (play, 1, 3, 4);
		}
		using (Play play = Start (1, 4, 0.5f)) {
			Bump (play, "Truck 1", "Truck 2", "Truck 3", "Truck 4");
			AssertWon (play, 1, 4, 5);
		}
		using (Play play = Start (1, 5, 0.5f)) {
			Assert.Equal (4, GameObject.FindGameObjectsWithTag ("hunter").Count (h => h.name.EndsWith ("(Clone)")));
			Bump (play, Names ("hunter", 5));
			string shown = play.Show ();
			Assert.Contains ("ObjectiveText[5]", shown);
			Assert.Contains ("CheetaInCage", shown);
			Assert.DoesNotContain ("LevelCompletionText", shown);
			Bump (play, "cage");
			AssertWon (play, 1, 5, 6);
		}
	}

	[Fact]
	public void HorseLevels ()
	{
		using (Play play = Start (2, 1, 3.5f)) {
			Bump (play, "finish");
			AssertWon (play, 2, 1, 2);
		}
		using (Play play = Start (2, 2, 3.5f)) {
			Bump (play, "Truck 1", "Truck 2", "Truck 3", "Truck 4", "Deer", "Wolf", "hunter");
			// The trucks, deer, wolf and hunter must add up to 140 of 150, so one human's 10
			// points completes the level.
			Assert.Contains ("text Points: 140/150", play.Show ());
			Bump (play, "humans 1");
			AssertWon (play, 2, 2, 3);
		}
		using (Play play = Start (2, 3, 0.5f)) {
			Bump (play, "horse hunter 1", "horse hunter 2", "horse hunter 3");
			string shown = play.Show ();
			Assert.Contains ("Objectives[5]", shown);
			Assert.Contains ("PonyWithCage", shown);
			Bump (play, "cagePony");
			AssertWon (play, 2, 3, 4);
		}
		using (Play play = Start (2, 4, 0.5f)) {
			Bump (play, "capsule");
			Assert.Contains ("HorseWithCartShow", play.Show ());
			AssertWon (play, 2, 4, 5);
		}
		using (Play play = Start (2, 5, 0.5f)) {
			Bump (play, "Des");
			AssertWon (play, 2, 5, 6);
		}
	}

	/// <summary>
	/// Humans 2 to 10, then humans 1, then 3 buses, 4 cars and 5 signals, 22 names in all. With
	/// humans at 10, buses and signals at 15 and cars at 10, the total is 100 + 45 + 40 + 75 = 260,
	/// and the first 17 names give 185.
	/// </summary>
	static readonly string[] Everything = Names ("humans", 10).Skip (1).Concat (new[] { "humans 1" })
		.Concat (new[] { "bus 1", "bus 2", "bus 3", "car 1", "car 2", "car 3", "car 4", "signals 1", "signals 2", "signals 3", "signals 4", "signals 5" }).ToArray ();

	[Fact]
	public void DinosaurLevels ()
	{
		using (Play play = Start (3, 1, 3f)) {
			// Take(9) is humans 2 to 10, worth 90; humans 1 then reaches 100.
			Bump (play, Everything.Take (9).ToArray ());
			Assert.Contains ("text Points: 90/100", play.Show ());
			Bump (play, "humans 1");
			AssertWon (play, 3, 1, 2);
		}
		using (Play play = Start (3, 2, 3f)) {
			Bump (play, Names ("hunter", 3));
			AssertWon (play, 3, 2, 3);
		}
		using (Play play = Start (3, 3, 3f)) {
			Bump (play, "Deer 2", "Deer 3");
			Assert.DoesNotContain ("LevelCompletionText", play.Show ());
			Bump (play, "Wolf 2");
			AssertWon (play, 3, 3, 4);
		}
		using (Play play = Start (3, 4, 3f)) {
			Bump (play, Everything);
			Assert.Contains ("text Points: 260/250", play.Show ());
			AssertWon (play, 3, 4, 5);
		}
		using (Play play = Start (3, 5, 3f)) {
			Bump (play, Names ("hunter", 5));
			AssertWon (play, 3, 5, 6);
		}
	}

	[Fact]
	public void LionLevels ()
	{
		using (Play play = Start (4, 1, 3f)) {
			Bump (play, "Deer");
			AssertWon (play, 4, 1, 2);
		}
		using (Play play = Start (4, 2, 3f)) {
			Bump (play, "Wolf");
			AssertWon (play, 4, 2, 3);
		}
		// AtLevel is used rather than Start, so the spawn points are marked before the
		// three-second wait in which the hunter spawns.
		using (Play play = Play.AtLevel (4, 3)) {
			// With four spawn points taken, the hunter goes to the last one.
			for (int i = 1; i <= 4; i++)
				Play.Find ("Position " + i).GetComponent<Position_Status> ().IsAlreadyOccupied = true;
			play.Do ("wait 3\nclick Lion_Manager.CameraToPlayer\nwait 0.1");
			GameObject spawned = GameObject.FindGameObjectsWithTag ("hunter").Single (h => h.name.EndsWith ("(Clone)"));
			// The only cloned hunter must stand at Position 5, to two decimals.
			Assert.Equal (0f, Vector3.Distance (Play.Find ("Position 5").transform.position, spawned.transform.position), 2);
			Bump (play, Names ("hunter", 5));
			AssertWon (play, 4, 3, 4);
		}
		using (Play play = Start (4, 4, 3f)) {
			Bump (play, "Truck 1", "Truck 2", "Truck 3", "Truck 4");
			AssertWon (play, 4, 4, 5);
		}
		using (Play play = Start (4, 5, 3f)) {
			Bump (play, Everything.Take (17).ToArray ());
			Assert.Contains ("text Points: 185/200", play.Show ());
			Bump (play, "signals 1");
			AssertWon (play, 4, 5, 6);
		}
	}

	[Fact]
	public void DogLevels ()
	{
		using (Play play = Start (5, 1, 3f)) {
			Assert.Null (Play.Find ("hunter"));
			Bump (play, "Thief");
			Assert.Contains ("text ScoreThief: 1/1", play.Show ());
			AssertWon (play, 5, 1, 2);
		}
		using (Play play = Start (5, 2, 3f)) {
			Bump (play, "bag");
			string shown = play.Show ();
			Assert.Contains ("ObjectivesDog[5]", shown);
			// After the bag is picked up, the arrow's second target must be BagDes, and the bag
			// must ride on the Dog.
			Assert.Equal ("BagDes", Play.Find ("DogArrow").GetComponent<DogLookAtScript> ().TargetObject [1].name);
			Assert.Equal ("Dog", Play.Find ("bag").transform.parent.name);
			Bump (play, "BagDes");
			AssertWon (play, 5, 2, 3);
			// Played again, the arrow points at the bag until it is picked up.
			play.Do ("click GameManager.Restart\nwait 3.1\nclick dog_manager.CameraToPlayer\nwait 0.1");
			Transform arrow = Play.Find ("DogArrow").transform;
			Vector3 toBag = Play.Find ("bag").transform.position - arrow.position;
			toBag.y = 0;
			// After a restart, the arrow must face the bag again on the ground plane.
			Assert.Equal (0f, Vector3.Distance (toBag.normalized, arrow.forward), 2);
		}
		using (Play play = Start (5, 3, 3f)) {
			Bump (play, "bomb");
			AssertWon (play, 5, 3, 4);
		}
		using (Play play = Start (5, 4, 3f)) {
			Bump (play, "Idiotmen");
			AssertWon (play, 5, 4, 5);
		}
		using (Play play = Start (5, 5, 3f)) {
			Bump (play, Names ("hunter", 5));
			AssertWon (play, 5, 5, 6);
		}
	}

	[Theory]
	[InlineData (1, 2, 3.5f, true)]
	[InlineData (2, 4, 0.5f, false)]
	[InlineData (3, 1, 3f, false)]
	[InlineData (4, 1, 3f, false)]
	[InlineData (5, 1, 3f, false)]
	public void TimeOutShowsTheFailScreenOnceAndFreezesTime (int animal, int level, float delay, bool freezesAtOnce)
	{
		using (Play play = Start (animal, level, delay)) {
			// The clock as the level leaves it with three seconds to go.
			StaticVariables.TimeForWave = 3f;
			play.Do ("wait 1.5");
			Assert.DoesNotContain ("LevelFail", play.Show ());
			// ads keeps the output of the 0.6-second wait and is joined with the next second's
			// output, so exactly one AdMob interstitial may appear across those 1.6 seconds.
			string ads = play.Do ("wait 0.6");
			string shown = play.Show ();
			Assert.Contains ("LevelFail", shown);
			Assert.Contains ("RestartBtn", shown);
			Assert.Contains ("okFail", shown);
			Assert.DoesNotContain ("PauseButton", shown);
			// Only the cheetah's level 2 must freeze time at once; the others must reach timeScale
			// 0 within a further half second.
			Assert.Contains (freezesAtOnce ? "timeScale 0" : "timeScale 1", shown);
			Assert.Contains ("timeScale 0", play.Do ("wait 0.5\nshow"));
			Assert.Single (System.Text.RegularExpressions.Regex.Matches (ads + play.Do ("wait 1"), "AdMob interstitial"));
		}
	}

	[Theory]
	[InlineData (1, 1, 0.5f, "hunter")]
	[InlineData (2, 1, 3.5f, "finish")]
	[InlineData (3, 3, 3f, "Deer 2,Deer 3,Wolf 2")]
	[InlineData (4, 1, 3f, "Deer")]
	[InlineData (5, 1, 3f, "Thief")]
	public void AWinOrATimeOutEndsTheLevelAloneAndAReplayKeepsLaterLevelsOpen (int animal, int level, float delay, string goal)
	{
		using (Play play = Start (animal, level, delay)) {
			PlayerPrefs.SetInt (Prefs [animal - 1], 5);
			StaticVariables.TimeForWave = 1.3f;
			// The pref is raised to 5 first; a win inside the 1.3-second clock must leave it at 5
			// and show no fail screen a second later.
			Bump (play, goal.Split (','));
			string shown = play.Do ("wait 1\nshow");
			Assert.Contains ("LevelCompletionText[" + (level - 1) + "]", shown);
			Assert.DoesNotContain ("LevelFail", shown);
			Assert.Contains (" " + Prefs [animal - 1] + "=5 ", shown);
		}
		using (Play play = Start (animal, level, delay)) {
			StaticVariables.TimeForWave = 1.1f;
			play.Do ("wait 0.2");
			// With 1.1 seconds set and 0.2 already spent, the goal arrives too late; the fail
			// screen must win and the pref must equal the level itself, not level + 1.
			Bump (play, goal.Split (','));
			string shown = play.Show ();
			Assert.Contains ("LevelFail", shown);
			Assert.DoesNotContain ("LevelCompletionText", shown);
			Assert.Contains (" " + Prefs [animal - 1] + "=" + level + " ", shown);
		}
	}

	[Fact]
	public void AWinOpensTheNextLevelOfThatAnimalOnly ()
	{
		using (Play play = new Play ()) {
			play.ToLevel (1, 1);
			play.Do ("wait 0.5\nclick GameManager.CameraMoveToPlayer\nbump hunter\nwait 1\nclick GameManager.BackButton\nwait 0.1");
			string shown = play.Show ();
			Assert.Contains ("scene LevelSelection", shown);
			// The list starts at Lock 3, so after winning level 1 the lock for level 2 is gone.
			Assert.Contains ("objects: Main Camera, StartAppCaller, Locks, Lock 3,", shown);
			play.Do ("click LevelSelection.LevelThree\nwait 1.1");
			Assert.Contains ("scene LevelSelection", play.Show ());
			play.Do ("click LevelSelection.LevelTwo\nwait 1.1");
			Assert.Contains ("scene ChallengeMode", play.Show ());
			Assert.Equal (2, StaticVariables.LevelCount);
			// After switching animals, level two must stay closed, because the win opened it for
			// the cheetah only.
			play.Do ("load AnimalSelection\nwait 0.1\nclick AnimalSelection.FarwardPressed\nclick AnimalSelection.AnimalSlect\nwait 1.3\nclick LevelSelection.LevelTwo\nwait 1.1");
			Assert.Contains ("scene LevelSelection", play.Show ());
		}
	}

	[Theory]
	[InlineData (1, 2.58f, 0.94f, true)]
	[InlineData (2, 3.61f, 1.19f, true)]
	[InlineData (3, 5f, 3.67f, false)]
	[InlineData (4, 4.99f, 4.99f, false)]
	[InlineData (5, 2.76f, 1.11f, true)]
	public void FreeModeShowsTheAnimalWithItsFramingAndHidesTheLevel (int animal, float distance, float height, bool jump)
	{
		using (Play play = new Play ()) {
			play.ToLevel (animal, 1, false);
			play.Do ("wait 0.2");
			SmoothFollowOld follow = Play.Find ("Main Camera").GetComponent<SmoothFollowOld> ();
			// Distance and height are compared exactly, with no precision argument.
			Assert.Equal (distance, follow.distance);
			Assert.Equal (height, follow.height);
			Assert.Equal (new[] { "Cheetah", "Horse", "Dinosaur", "Lion", "Dog" } [animal - 1] + " target", follow.target.name);
			string shown = play.Show ();
			Assert.Contains ("All_characters", shown);
			Assert.DoesNotContain ("Hunters", shown);
			Assert.DoesNotContain ("timeTxt", shown);
			Assert.DoesNotContain ("helth_bar", shown);
			Assert.DoesNotContain ("TimeBar", shown);
			Assert.DoesNotContain ("LionsLevel", shown);
			// Only the cheetah, horse and dog get a jump button in free mode, and no objective may
			// appear even after 3.5 seconds.
			Assert.Equal (jump, shown.Contains ("JumpBtn"));
			Assert.DoesNotContain ("objectice_Image", play.Do ("wait 3.5\nshow"));
		}
	}
}
