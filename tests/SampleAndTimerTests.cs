/*
 * These tests load the iTween sample scene and follow its moving and rotating objects frame by
 * frame, then check its info text and link button. They also add a Timer to the camera and check
 * its pause, resume and toggle behaviour.
 */
using System;
using UnityEngine;
using Xunit;

public class SampleAndTimerTests
{
	[Fact]
	public void ITweenSamplesMoveAndTurnBackAndForthAfterTheirDelays ()
	{
		using (Play play = new Play ()) {
			play.Do ("load iTweenSamples\nwait 0.05");
			Transform move = Play.Find ("MoveSample").transform, turn = Play.Find ("RotateSample").transform;
			float minX = 9, maxX = -9, maxTurn = 0, lastTurn = 0;
			bool turnedBack = false;
			// Stepping one Host.Step at a time samples every frame over 3 s.
			for (float t = 0; t < 3; t += Host.Step) {
				play.Do ("wait " + Host.Step);
				minX = Math.Min (minX, move.position.x);
				maxX = Math.Max (maxX, move.position.x);
				// How far the front has turned about x, in degrees.
				lastTurn = (float)(Math.Acos (Math.Clamp (turn.forward.z, -1f, 1f)) * 180 / Math.PI);
				maxTurn = Math.Max (maxTurn, lastTurn);
				// Set only once the object has turned past 89 degrees and come back under 1.
				turnedBack |= maxTurn > 89 && lastTurn < 1;
				// The rotation waits for its delay, so no turn is seen before 0.35 s.
				if (t < 0.35f)
					Assert.Equal (0f, lastTurn, 3);
			}
			Assert.Equal (0f, minX, 2);
			Assert.Equal (2f, maxX, 2);
			Assert.InRange (maxTurn, 89f, 101f);
			Assert.True (turnedBack);
			// A forward.x near 0 shows the turn stays about the x axis.
			Assert.Equal (0f, turn.forward.x, 3);
		}
	}

	[Fact]
	public void SampleInfoDrawsItsTextAndItsButtonOpensTheAddress ()
	{
		using (Play play = new Play ()) {
			play.Do ("load iTweenSamples\nwait 0.1");
			Assert.Contains ("gui iTween works with C#, JavaScript and Boo. For full documentation and examples visit: | [http://itween.pixelplacement.com]", play.Show ());
			Assert.Contains ("open URL http://itween.pixelplacement.com", play.Do ("click http://itween.pixelplacement.com"));
		}
	}

	[Fact]
	public void TimerCountsElapsedSecondsLeavingOutPausesAndTogglesOncePerDelay ()
	{
		using (Play play = new Play ()) {
			Timer timer = Play.Find ("Main Camera").AddComponent<Timer> ();
			timer.SetTimeDuration (0.5f);
			Assert.False (timer.Toggle ());
			timer.StartTimer ();
			play.Do ("wait 0.4");
			Assert.False (timer.Toggle ());
			play.Do ("wait 0.2");
			// At 0.6 s the 0.5 s duration has passed, so Toggle is true once and then false until
			// the next period.
			Assert.True (timer.Toggle ());
			Assert.False (timer.Toggle ());
			timer.pause ();
			play.Do ("wait 2");
			Assert.False (timer.Toggle ());
			// The 2 s pause is not counted, so whole elapsed seconds stay at 0.
			Assert.Equal (0, timer.GetElapsedTime ());
			timer.resume ();
			play.Do ("wait 0.5");
			Assert.True (timer.Toggle ());
			// 0.6 s before the pause plus 0.5 s after it gives 1.1 s.
			Assert.Equal (1.1f, timer.GetElapsedSeconds (), 1);
			// Starting again while it runs changes nothing.
			timer.StartTimer ();
			// The elapsed time is still 1.1 s, reported as 1 whole second.
			Assert.Equal (1, timer.GetElapsedTime ());
		}
	}
}
