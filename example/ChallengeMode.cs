// The host's part: the level scene ChallengeMode (see Scenes.cs).
using UnityEngine;

public static partial class Scenes
{
	static void ChallengeModeScene ()
	{
		MainCamera ();
		FillFields ();
	}
}
