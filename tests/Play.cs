// Drives the example's scenes with typed commands, as the start command does, and keeps what the
// game printed.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class Play : IDisposable
{
	readonly StringWriter output = new StringWriter ();
	readonly TextWriter console = Console.Out;
	public readonly Host Host;

	public Play (RuntimePlatform platform = RuntimePlatform.Android)
	{
		Application.platform = platform;
		Console.SetOut (output);
		Host = new Host ();
	}

	/// <summary>Runs the commands, one a line, and returns what they printed.</summary>
	public string Do (string commands)
	{
		int from = output.GetStringBuilder ().Length;
		foreach (string line in commands.Split ('\n'))
			Host.Execute (line);
		return output.ToString ().Substring (from);
	}

	public string Show () { return Do ("show"); }

	public static GameObject Find (string name) { return GameObject.Find (name); }

	/// <summary>From the splash screen to the level scene: a mode, an animal and a level.</summary>
	public string ToLevel (int animal, int level, bool challenge = true)
	{
		string steps = "wait 2.1\nclick MainMenu.PlayGame\nwait 1.1\n" + (challenge ? "click ModeSelection.Challenge" : "click ModeSelection.FreeMode") + "\nwait 1.4\n";
		for (int i = 1; i < animal; i++)
			steps += "click AnimalSelection.FarwardPressed\n";
		steps += "click AnimalSelection.AnimalSlect\nwait 1.3";
		if (challenge)
			steps += "\nclick LevelSelection.Level" + new[] { "One", "Two", "Three", "Four", "Five" } [level - 1] + "\nwait 1.1";
		return Do (steps);
	}

	static readonly string[] OkButtons = { "GameManager.CameraMoveToPlayer", "horse_manager.CameraToHorse", "Dino_Manager.CameraToPlayer", "Lion_Manager.CameraToPlayer", "dog_manager.CameraToPlayer" };
	public static readonly string[] Prefs = { "Cheetah", "horse", "Dino", "Lion", "Dog" };

	/// <summary>Opens the animal's level, unlocked up to that level, from the menus.</summary>
	public static Play AtLevel (int animal, int level, RuntimePlatform platform = RuntimePlatform.Android)
	{
		Play play = new Play (platform);
		play.Do ("wait 2.1");
		PlayerPrefs.SetInt (Prefs [animal - 1], level);
		play.ToLevel (animal, level);
		return play;
	}

	/// <summary>Plays the animal's level, unlocked, from the menus; once its objective shows, presses OK.</summary>
	public static Play InLevel (int animal, int level, RuntimePlatform platform = RuntimePlatform.Android, float objectiveDelay = 3.5f)
	{
		Play play = AtLevel (animal, level, platform);
		play.Do ("wait " + objectiveDelay);
		Assert.True (Find ("objectice_Image") != null, "the objective shows");
		play.Do ("click " + OkButtons [animal - 1] + "\nwait 0.1");
		return play;
	}

	public void Dispose ()
	{
		Console.SetOut (console);
		Assert.DoesNotContain ("error:", output.ToString ());
	}
}
