/*
 * Walks through the tutorial scene, reached from testui's how-to-play, by faking collisions of
 * Character with named step objects and then performing each step's input. Meet and Done bracket a
 * step: hitting it must show its instruction and pause the platform, and finishing the move must
 * clear the text, unpause the platform and destroy the step object. Further tests cover the tilt
 * and jump lesson hints, recovery after a bail without losing later steps, and the destroyer
 * removing what it touches.
 */
using UnityEngine;
using Xunit;

// Scene "tutorial", reached from testui through MainMenu.howToPlay.
public class TutorialTests
{
	/// <summary>
	/// The controller is looked up again on every read, so it always refers to the scene currently
	/// running after each test's restart.
	/// </summary>
	static PlatformMovement platform { get { return Play.Script<PlatformMovement>("MainScriptController"); } }

	/// <summary>
	/// The screen prints newlines as a backslash followed by n, which is why expected messages
	/// contain "\\n". The greedy group runs to the last quote on the line.
	/// </summary>
	static string Instruction() { return System.Text.RegularExpressions.Regex.Match(Play.Screen(), "Text Instruction \"(.*)\"").Groups[1].Value; }

	static void StartTutorial()
	{
		Play.Start("testui");
		Play.Do("wait 3.5", "send Menu MainMenu.howToPlay", "wait 0.1");
		// This presses LoadScript's Play at 700,680, which unpauses the platform, as the first
		// test shows.
		Play.Click(700, 680);
	}

	// Meets a step: its message shows and the platform stops.
	static void Meet(string step, string message)
	{
		// This reports a collision between Character and the step object, then lets a frame pass
		// so the instruction is drawn.
		Play.Do("hit Character " + step, "wait 0.1");
		Assert.Equal("Instruction:\\n\\n" + message, Instruction());
		Assert.True(platform.pause);
	}

	// Done: the message is cleared, the platform goes on and the step is gone.
	static void Done(string step)
	{
		Play.Do("wait 0.1");
		Assert.Equal(string.Empty, Instruction());
		Assert.False(platform.pause);
		Assert.False(Play.Exists(step));
	}

	[Fact]
	public void StartShowsTheFirstInstructionAndPlayStartsThePlatform()
	{
		Play.Start("testui");
		Play.Do("wait 3.5", "send Menu MainMenu.howToPlay", "wait 0.1");
		Assert.Equal("Instruction:\\n\\nTilt device to move character", Instruction());
		Assert.True(platform.pause);
		Play.Click(700, 680);
		Assert.False(platform.pause);
		Assert.True(Play.TrackMoves());
	}

	[Fact]
	public void EachStepPausesUntilItsMoveIsDone()
	{
		StartTutorial();
		Meet("TiltToMoveStep", "Tilt Device to move. Line up character with rail.");
		Play.Do("tilt 0.1 0");
		// Polls every 0.04 s for at most 60 rounds, that is 2.4 s, and stops once the step object
		// is destroyed. Afterwards the x position must land between 1.5 and 2.5 with the character
		// frozen.
		for (int i = 0; i < 60 && Play.Exists("TiltToMoveStep"); i++) Play.Do("wait 0.04");
		Play.Do("tilt 0 0", "wait 0.1");
		Assert.InRange(Play.Shown("Character", "position", 0), 1.5f, 2.5f);
		Assert.True(Play.Script<CharacterMovement>("Player").freeze);
		Assert.False(platform.pause);
		Assert.False(Play.Exists("TiltToMoveStep"));

		Meet("HoldGrindStep", "Hold Grind to Continue");
		// Hold Grind stops time completely and hides the jump button. Pressing at 100,450 for 0.1
		// s and releasing restores normal speed.
		Assert.Equal(0f, Time.timeScale);
		Assert.DoesNotContain("<jump>", Play.Screen());
		Play.Do("press 100 450", "wait 0.1", "release");
		Assert.Equal(1f, Time.timeScale);
		Done("HoldGrindStep");

		Meet("PressJumpStep", "Tap the jump button to make the character jump");
		Play.Do("down space", "wait 0.04", "up space");
		Done("PressJumpStep");

		Meet("TapManualStep", "Tap manual to keep the combo going.");
		Play.Do("down j", "wait 0.04", "up j");
		Done("TapManualStep");

		Meet("FlipTrickStep", "Tap the flip button to do a flip trick");
		Play.Do("down l", "wait 0.04", "up l");
		Done("FlipTrickStep");

		// The manual is started and the floor hit before the balance step, so manualing is already
		// true when the step is met.
		Play.Do("wait 1.1", "down j", "wait 0.04", "up j", "hit Character Floor", "wait 0.1");
		Assert.True(Play.Script<Manual>("MainScriptController").manualing);
		Meet("ManualBalanceStep", "Tilt the device up to end the manual");
		// At most five taps of w, each lasting 0.04 s, are allowed to end the manual.
		for (int i = 0; i < 5 && Play.Exists("ManualBalanceStep"); i++) Play.Do("down w", "wait 0.04", "up w", "wait 0.04");
		Done("ManualBalanceStep");

		// The step turns the horizontal balance on: the roll follows the tilt, steered toward 0.75 degrees.
		Meet("TiltToBalanceStep", "Tilt device to keep character balanced");
		Assert.True(Play.Script<Balance>("Player").horizontalBalance);
		for (int i = 0; i < 1200 && Play.Exists("TiltToBalanceStep"); i++)
		{
			float roll = Play.Shown("SkaterModel", "euler", 0);
			// Euler angles come back between 0 and 360, so anything above 180 becomes negative,
			// for example 359 becomes -1.
			if (roll > 180) roll -= 360;
			// Worked values: at roll 0.75, t is 0.5, change is 0 and the tilt is -12/266.67, about
			// -0.045. At roll -5.25, t is 1, change is 3 and the tilt is about 0.124. At roll 6.75
			// or above, t clamps to 0, change is -3 and the tilt is about -0.214.
			float change = Mathf.Lerp(-3, 3, ((0.75f - roll) * 0.5f + 3) / 6);
			Play.Do("tilt " + ((15 * change - 12) / 266.67f).ToString(System.Globalization.CultureInfo.InvariantCulture) + " 0", "wait 0.04");
		}
		// The steering must keep the character from bailing for the whole step, and horizontal
		// balance switches off again once the step is done.
		Assert.False(Play.Script<bailCentral>("MainScriptController").isBailing);
		Done("TiltToBalanceStep");
		Assert.False(Play.Script<Balance>("Player").horizontalBalance);
		Play.Do("tilt 0 0");

		Play.Do("hit Character EndStep", "wait 0.1");
		Assert.Equal("Instruction:\\n\\nClick on the Main Menu button to exit the tutorial.", Instruction());
		Assert.True(platform.pause);
		// The Main Menu button at 720,50 returns to the scene holding Menu, and EndStep is gone.
		Play.Click(720, 50);
		Assert.True(Play.Exists("Menu"));
		Assert.False(Play.Exists("EndStep"));
	}

	[Fact]
	public void LessonHintsEachSideUntilReachedThenTeachesTheJump()
	{
		StartTutorial();
		string screen = Play.Screen();
		Assert.Contains("\"Tilt your device to move\" style=headingInstruction", screen);
		Assert.Contains("\"Move Here\" style=leftMove", screen);
		Assert.Contains("\"Move Here\" style=rightMove", screen);
		// Tilting right for 1.2 s removes the rightMove hint and leaves the leftMove one. Tilting
		// left for 2.4 s then completes the step.
		Play.Do("tilt 0.1 0", "wait 1.2");
		screen = Play.Screen();
		Assert.Contains("style=leftMove", screen);
		Assert.DoesNotContain("style=rightMove", screen);
		Play.Do("tilt -0.1 0", "wait 2.4", "tilt 0 0");
		screen = Play.Screen();
		Assert.Contains("\"Step Complete\" style=stepPassed", screen);
		Assert.Contains("\"Continue\"", screen);
		// Continue at 640,480 moves on to the jump lesson. The second Continue closes the lessons,
		// removing the heading and the completion text.
		Play.Click(640, 480);
		Assert.Contains("\"Press the jump button to jump\"", Play.Screen());
		Play.Do("down space", "wait 0.1", "up space", "wait 0.1");
		screen = Play.Screen();
		Assert.DoesNotContain("Press the jump button", screen);
		Assert.Contains("\"Step Complete\" style=stepPassed", screen);
		Play.Click(640, 480);
		screen = Play.Screen();
		Assert.DoesNotContain("headingInstruction", screen);
		Assert.DoesNotContain("Step Complete", screen);
	}

	[Fact]
	public void ABailKeepsTheStepsAheadAndTheRail()
	{
		StartTutorial();
		Meet("FlipTrickStep", "Tap the flip button to do a flip trick");
		// Hitting the floor in the middle of a flip starts a bail, and 4.5 s later the bail has
		// ended.
		Play.Do("down l", "wait 0.04", "up l", "hit Character Floor", "wait 0.1");
		Assert.True(Play.Script<bailCentral>("MainScriptController").isBailing);
		Play.Do("wait 4.5");
		Assert.False(Play.Script<bailCentral>("MainScriptController").isBailing);
		// The later steps and the rail must survive the bail, so the tutorial can still be
		// finished through EndStep.
		foreach (string name in new[] { "ManualBalanceStep", "TiltToBalanceStep", "EndStep", "TutorialRail" }) Assert.True(Play.Exists(name));
		Play.Do("hit Character EndStep", "wait 0.1");
		Assert.Equal("Instruction:\\n\\nClick on the Main Menu button to exit the tutorial.", Instruction());
	}

	[Fact]
	public void WhatTouchesTheDestroyerIsGone()
	{
		StartTutorial();
		// Only the object touching the destroyer is removed; the destroyer itself stays.
		Play.Do("hit SkyDestroyer SkySection", "wait 0.1");
		Assert.False(Play.Exists("SkySection"));
		Assert.True(Play.Exists("SkyDestroyer"));
	}
}
