/*
 * Each test drives the game through a Play, which captures console output and runs typed commands
 * such as wait, click, load and show. The test then checks the printed text, scene names, saved
 * prefs and static variables. The tests walk the menu flow in order: splash screen, main menu,
 * mode selection, animal selection, level selection and the level scene. Along the way they also
 * check which ad each screen asks for and when button and event sounds play. Disposing the Play
 * fails the test if anything printed contained "error:".
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void SplashSetsTheAdFlagsAndOpensTheMainMenuAfterTwoSeconds ()
	{
		using (Play play = new Play ()) {
			// At 1.9 s the two-second splash has not yet ended, so the splash scene is still
			// shown.
			string shown = play.Do ("wait 1.9\nshow");
			Assert.Contains ("[ad] ad network loaded", shown);
			Assert.Contains ("scene SplashScreen", shown);
			Assert.Contains ("prefs levelselectionadd=1 showsplashadd=1", shown);
			// Another 0.2 s brings the total to 2.1 s, past the two-second switch.
			Assert.Contains ("scene MainMenuScene", play.Do ("wait 0.2\nshow"));
		}
	}

	[Fact]
	public void MainMenuUnlocksTheFirstLevelsAndPlayOpensModeSelection ()
	{
		using (Play play = new Play ()) {
			string shown = play.Do ("wait 2.1\nshow");
			// On the first main menu visit the splash flag is still 1, so the splash ad shows and
			// the video ad does not.
			Assert.Contains ("[ad] StartApp splash", shown);
			Assert.DoesNotContain ("[ad] Unity video", shown);
			// The main menu writes an unlock flag of 1 for each of the five animals and resets
			// showsplashadd to 0.
			Assert.Contains ("prefs Cheetah=1 Dino=1 Dog=1 horse=1 levelselectionadd=1 Lion=1 showsplashadd=0", shown);
			shown = play.Do ("click MainMenu.PlayGame\nshow");
			// Play shows the loading image and the button sound at once, but the scene only
			// changes between 0.9 s and 1.1 s.
			Assert.Contains ("loadingIMg", shown);
			Assert.Contains ("sound BtnClip", shown);
			Assert.Contains ("scene MainMenuScene", play.Do ("wait 0.9\nshow"));
			Assert.Contains ("scene ModeSelection", play.Do ("wait 0.2\nshow"));
			// Back in the main menu the splash flag is 0, so the video ad shows instead.
			shown = play.Do ("click ModeSelection.Back\nwait 0.1");
			Assert.Contains ("[ad] Unity video", shown);
			Assert.DoesNotContain ("[ad] StartApp splash", shown);
		}
	}

	[Fact]
	public void RateAndMoreAppsOpenTheirStoreAddresses ()
	{
		using (Play play = new Play ()) {
			play.Do ("wait 2.1");
			// The expected links come from AdNetwork itself, so the check follows whatever it
			// returns.
			Assert.Contains ("open URL " + AdNetwork.rateUsLink (), play.Do ("click MainMenu.RateGame"));
			Assert.Contains ("open URL " + AdNetwork.moreAppsLink (), play.Do ("click MainMenu.MoreApps"));
		}
	}

	[Fact]
	public void MainMenuCameraMovesOnToTheNextViewEveryFiveSeconds ()
	{
		using (Play play = new Play ()) {
			play.Do ("wait 2.1");
			SmoothFollow follow = Play.Find ("Main Camera").GetComponent<SmoothFollow> ();
			Assert.Equal ("CameraFollowPositions[0]", follow.target.name);
			play.Do ("wait 2.5");
			Assert.Equal ("CameraFollowPositions[1]", follow.target.name);
			// A precision of 2 means x must round to 20.00.
			Assert.Equal (20f, Play.Find ("Main Camera").transform.position.x, 2);
			play.Do ("wait 5");
			Assert.Equal ("CameraFollowPositions[2]", follow.target.name);
			play.Do ("wait 5");
			// After the third view the target wraps back to index 0.
			Assert.Equal ("CameraFollowPositions[0]", follow.target.name);
		}
	}

	[Fact]
	public void ModeSelectionSavesTheModeAndBackOpensTheMainMenu ()
	{
		using (Play play = new Play ()) {
			play.Do ("wait 2.1\nclick MainMenu.PlayGame\nwait 1.1\nclick ModeSelection.FreeMode\nwait 1.4");
			string shown = play.Show ();
			Assert.Contains ("scene AnimalSelection", shown);
			// Free mode is saved as Mode=0, and only the FreeMode panel is shown.
			Assert.Contains ("Mode=0", shown);
			Assert.Contains ("FreeMode", shown);
			Assert.DoesNotContain ("ChallengeMode", shown);
			play.Do ("click AnimalSelection.backbutton\nwait 0.1\nclick ModeSelection.Challenge\nwait 1.4");
			shown = play.Show ();
			Assert.Contains ("Mode=1", shown);
			Assert.Contains ("ChallengeMode", shown);
			play.Do ("click AnimalSelection.backbutton\nwait 0.1\nclick ModeSelection.Back\nwait 0.1");
			Assert.Contains ("scene MainMenuScene", play.Show ());
		}
	}

	[Fact]
	public void AnimalSelectionStepsThroughTheFiveAnimals ()
	{
		using (Play play = new Play ()) {
			play.Do ("wait 2.1\nclick MainMenu.PlayGame\nwait 1.1\nclick ModeSelection.Challenge\nwait 1.4");
			string shown = play.Show ();
			Assert.Contains ("FarwardBtn", shown);
			// On the first animal only the forward button is shown.
			Assert.DoesNotContain ("BackwardBtn", shown);
			for (int i = 0; i < 4; i++)
				play.Do ("click AnimalSelection.FarwardPressed");
			// The 8 s wait lets the camera finish moving before its position is read.
			play.Do ("wait 8");
			// Four presses from animal 1 reach animal 5, the last one, so the forward button
			// hides.
			Assert.Equal (5, StaticVariables.AnimalId);
			shown = play.Show ();
			Assert.Contains ("BackwardBtn", shown);
			Assert.DoesNotContain ("FarwardBtn", shown);
			// A precision of 0 compares the values rounded to whole numbers.
			Assert.Equal (-530.22f, Play.Find ("Main Camera").transform.localPosition.x, 0);
			play.Do ("click AnimalSelection.BackwardPressed\nwait 8");
			Assert.Equal (4, StaticVariables.AnimalId);
			Assert.Equal (-545.4f, Play.Find ("Main Camera").transform.localPosition.x, 0);
			play.Do ("click AnimalSelection.AnimalSlect\nwait 1.1");
			Assert.Contains ("scene AnimalSelection", play.Show ());
			play.Do ("wait 0.2");
			Assert.Contains ("scene LevelSelection", play.Show ());
		}
	}

	[Fact]
	public void AnimalSelectionInFreeModeOpensTheLevelScene ()
	{
		using (Play play = new Play ()) {
			play.Do ("wait 2.1\nclick MainMenu.PlayGame\nwait 1.1\nclick ModeSelection.FreeMode\nwait 1.4\nclick AnimalSelection.AnimalSlect\nwait 1.3");
			// In free mode, choosing an animal skips level selection and opens the level scene
			// directly.
			Assert.Contains ("scene ChallengeMode", play.Show ());
		}
	}

	[Fact]
	public void LevelSelectionOpensOnlyUnlockedLevelsOfTheChosenAnimal ()
	{
		using (Play play = new Play ()) {
			play.Do ("wait 2.1");
			// One forward press selects the horse, whose levels are unlocked up to 3. So level 3
			// has no lock, and levels 4 to 8 do.
			PlayerPrefs.SetInt (StaticVariables.HorsePrefs, 3);
			string ads = play.Do ("click MainMenu.PlayGame\nwait 1.1\nclick ModeSelection.Challenge\nwait 1.4\nclick AnimalSelection.FarwardPressed\nclick AnimalSelection.AnimalSlect\nwait 1.3");
			Assert.Contains ("[ad] Chartboost interstitial", ads);
			string shown = play.Show ();
			Assert.DoesNotContain ("Lock 3,", shown);
			Assert.Contains ("Lock 4, Lock 5, Lock 6, Lock 7, Lock 8", shown);
			// Level four is locked, so the scene stays and no loading image shows.
			play.Do ("click LevelSelection.LevelFour\nwait 1.1");
			Assert.Contains ("scene LevelSelection", play.Show ());
			Assert.DoesNotContain ("loadingIMG", play.Show ());
			play.Do ("click LevelSelection.LevelThree\nwait 1.1");
			Assert.Contains ("scene ChallengeMode", play.Show ());
			Assert.Equal (3, StaticVariables.LevelCount);
			// The second visit shows the other ad.
			ads = play.Do ("load LevelSelection\nwait 0.1");
			Assert.Contains ("[ad] StartApp interstitial", ads);
			Assert.DoesNotContain ("Chartboost", ads);
			play.Do ("click LevelSelection.BackSlect\nwait 0.1");
			Assert.Contains ("scene ModeSelection", play.Show ());
		}
	}

	[Fact]
	public void LevelOneAlwaysLoads ()
	{
		using (Play play = new Play ()) {
			play.Do ("wait 2.1");
			PlayerPrefs.SetInt (StaticVariables.DogPrefs, 0);
			// Animal 5 is the dog; level 1 opens even though the dog's flag is 0.
			play.ToLevel (5, 1);
			Assert.Contains ("scene ChallengeMode", play.Show ());
		}
	}

	[Fact]
	public void EventSoundsPlayOnlyWhenNothingIsPlaying ()
	{
		using (Play play = new Play ()) {
			play.Do ("wait 2.1\nclick MainMenu.RateGame");
			Assert.Contains ("sound BtnClip", play.Show ());
			AudioScript.Instance.EnemySound ();
			// The button clip is still playing, so the enemy sound is skipped.
			Assert.Contains ("sound BtnClip", play.Show ());
			play.Do ("wait 0.6");
			AudioScript.Instance.EnemySound ();
			// 0.6 s later the clip has ended and the enemy sound plays.
			Assert.Contains ("sound Enemy", play.Show ());
			// The button clip plays whatever is playing.
			AudioScript.Instance.ButtonSound ();
			Assert.Contains ("sound BtnClip", play.Show ());
		}
	}
}
