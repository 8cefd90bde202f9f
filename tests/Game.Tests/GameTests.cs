/*
 * Xunit tests that drive the game through the Play harness: each test sets up a round, then feeds
 * it commands such as waits, key presses, tilts, clicks, finger presses and contacts between named
 * objects. The tests then check world positions and euler angles, animation clips, fields of the
 * game's scripts, saved PlayerPrefs values, the log and the screen text. That text is the list of
 * label and button lines the GUI stub records each frame, and a click works by putting the finger
 * down inside a button's rectangle. Several tests run a second case by calling StartRound again
 * partway through, and the score property looks the Score script up again on every read.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// Scene "game", reached from testui's newGame and LoadScript's Play.
public class GameTests
{
	/// <summary>
	/// The script is fetched on every read rather than cached, so after StartRound it follows
	/// whichever MainScriptController object the lookup finds at that moment.
	/// </summary>
	static Score score { get { return Play.Script<Score>("MainScriptController"); } }

	// A copy of one of RandomObjects' prefabs at x 3, under a name of its own.
	static GameObject Spawn(int prefab, string name)
	{
		// The name set below is what later commands such as "hit Character TestRail" use to find
		// the copy.
		GameObject piece = (GameObject)Object.Instantiate(Play.Script<RandomObjects>("MainScriptController").objectPrefabs[prefab], new Vector3(3, 0, 3), Quaternion.identity);
		piece.name = name;
		return piece;
	}

	static List<Transform> Pieces()
	{
		List<Transform> pieces = new List<Transform>();
		// Enumerating the Base transform walks a copy of its direct children only, so a piece
		// removed during the loop does not disturb it.
		foreach (Transform piece in GameObject.FindWithTag("Base").transform) pieces.Add(piece);
		return pieces;
	}

	static List<float> PieceOffsets()
	{
		Transform track = GameObject.FindWithTag("Base").transform;
		// Each offset is measured from the track's own z, so the values stay comparable while the
		// track slides; a track at z -4 with a piece at 16 gives 20.
		return Pieces().ConvertAll(piece => piece.position.z - track.position.z);
	}

	[Fact]
	public void PlayStartsTheRoundAndThePauseButtonToggles()
	{
		Play.Start("testui");
		// The test waits 3.5 s before any click, the same wait other tests here use after testui
		// loads and before they read its screen.
		Play.Do("wait 3.5");
		Play.Click(100, 200);
		string overlay = Play.Screen();
		Assert.Contains("\"How to play\" style=mainHeading", overlay);
		Assert.Contains("<howToPlay>", overlay);
		Assert.Contains("\"Play\"", overlay);
		// While the overlay is up, time runs at half speed; pressing Play at (700, 680) brings it
		// back to 1.
		Assert.Equal(0.5f, Time.timeScale);
		Play.Click(700, 680);
		Assert.Equal(1f, Time.timeScale);
		string screen = Play.Screen();
		Assert.DoesNotContain("\"Play\"", screen);
		Assert.Contains("<pause>", screen);
		// This reads the z of Base. After one second at full speed, z must have dropped by more
		// than 4.
		float z = Play.Shown("Base", "position", 2);
		Play.Do("wait 1");
		Assert.True(Play.Shown("Base", "position", 2) < z - 4);
		// A press at (520, 50) pauses the game, with timeScale 0 and the <play> image; a second
		// press at the same point resumes it.
		Play.Click(520, 50);
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("<play>", Play.Screen());
		z = Play.Shown("Base", "position", 2);
		Play.Do("wait 1");
		// With timeScale at 0 the track must not move at all, so the check is exact equality.
		Assert.Equal(z, Play.Shown("Base", "position", 2));
		Play.Click(520, 50);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void MainMenuWhilePausedShowsTheMenuAfterItsSplash()
	{
		Play.StartRound();
		// The game is paused first, so the main menu button at (720, 50) is pressed while time is
		// stopped.
		Play.Click(520, 50);
		Play.Click(720, 50);
		Play.Do("wait 3.5");
		Assert.Contains("\"newGame\"", Play.Screen());
	}

	[Fact]
	public void DestroyerPlacesANewPieceAndRemovesTheOldest()
	{
		Play.StartRound();
		List<float> offsets = PieceOffsets();
		Assert.Equal(11, offsets.Count);
		// Precision 3 compares to three decimals, so the 11 pieces must sit 10 apart along z.
		for (int i = 1; i < offsets.Count; i++) Assert.Equal(offsets[i - 1] + 10, offsets[i], 3);
		Assert.True(Play.Exists("TutorialPiece(Clone)"));
		// The hit with DestroyTrigger removes the tutorial piece within 0.1 s. The count stays 11,
		// and the new last piece lies farther out than the old one.
		Play.Do("hit Destroyer DestroyTrigger", "wait 0.1");
		Assert.False(Play.Exists("TutorialPiece(Clone)"));
		List<float> after = PieceOffsets();
		Assert.Equal(11, after.Count);
		Assert.True(after[10] > offsets[10]);
	}

	[Fact]
	public void TiltAndKeysSteerThePlayerAndTheCameraFollows()
	{
		Play.StartRound();
		// A tilt of 0.1 for half a second moves the character 0.5 to 4 units in x and turns its y
		// euler angle by 10 to 25 degrees. The camera trails within 0.1 behind it.
		Play.Do("tilt 0.1 0", "wait 0.5");
		float x = Play.Shown("Character", "position", 0);
		Assert.InRange(x, 0.5f, 4);
		Assert.InRange(Play.Shown("Character", "euler", 1), 10, 25);
		Assert.InRange(Play.Shown("MainCamera", "position", 0), x - 0.1f, x);
		// With the tilt back at zero, holding left for 0.3 s must carry the character back by more
		// than a unit.
		Play.Do("tilt 0 0", "down left", "wait 0.3", "up left");
		Assert.True(Play.Shown("Character", "position", 0) < x - 1);
	}

	[Fact]
	public void SpaceAndTheJumpButtonJumpForJumpTime()
	{
		Play.StartRound();
		Play.Do("down space", "wait 0.1", "up space");
		Assert.Equal("jump", Play.Clip("Skater"));
		Assert.Equal("boardJump", Play.Clip("Board"));
		// The height reached after 0.2 s must then hold unchanged for 0.3 s. Clicking the jump
		// button at (1000, 600) raises it again.
		Play.Do("wait 0.2");
		float top = Play.Shown("Character", "position", 1);
		Assert.True(top > 0.5f);
		Play.Do("wait 0.3");
		Assert.Equal(top, Play.Shown("Character", "position", 1));
		Play.Click(1000, 600);
		Assert.True(Play.Shown("Character", "position", 1) > top);
	}

	[Fact]
	public void FlipAddsToTheMultiplierAndAnEarlyLandingBails()
	{
		Play.StartRound();
		Play.Do("down l", "wait 0.1", "up l");
		Assert.Equal("kickflip", Play.Clip("Skater"));
		Assert.Equal("boardKickflip", Play.Clip("Board"));
		Assert.Equal(1, score.getMulti());
		Assert.True(Play.Shown("Character", "position", 1) > 0.5f);
		// Touching the floor only 0.1 s after a flip bails. The second round lands after 1.1 s
		// instead, which does not bail, and the multiplier drops to 0.
		Play.Do("hit Character Floor", "wait 0.1");
		Assert.True(Play.Script<bailCentral>("MainScriptController").isBailing);

		Play.StartRound();
		Play.Do("down l", "wait 0.1", "up l", "wait 1.1", "hit Character Floor", "wait 0.1");
		Assert.False(Play.Script<bailCentral>("MainScriptController").isBailing);
		Assert.Equal(0, score.getMulti());
	}

	[Fact]
	public void QueuedManualStartsOnLandingScoresAndEndsPastFifteenDegrees()
	{
		Play.StartRound();
		// Tapping j before landing queues a manual, shown as "Manual ready". The manual starts
		// when the player touches the floor.
		Play.Do("down j", "wait 0.1", "up j");
		Assert.Contains("\"Manual ready\" style=manual", Play.Screen());
		Play.Do("hit Character Floor", "wait 0.1");
		Manual manual = Play.Script<Manual>("MainScriptController");
		Assert.True(manual.manualing);
		Assert.Equal("manual", Play.Clip("Skater"));
		Assert.Equal(1, score.getMulti());
		Play.Do("wait 1");
		// After one second of manual at multiplier 1 the score is 0.9 to 1.2.
		Assert.InRange(score.getScore(), 0.9f, 1.2f);
		// Each w tap pitches the board forward. The loop stops as soon as the manual ends, after
		// at most 10 taps, and this ending must not count as a bail.
		for (int i = 0; i < 10 && manual.manualing; i++) Play.Do("down w", "wait 0.04", "up w", "wait 0.04");
		Assert.False(manual.manualing);
		Assert.False(Play.Script<bailCentral>("MainScriptController").isBailing);
		Assert.Equal(0, score.getMulti());
		Assert.Equal("idle", Play.Clip("Skater"));
	}

	[Fact]
	public void PitchingBackPastThirtyDegreesInAManualBailsOnce()
	{
		Play.StartRound();
		Play.Do("down j", "wait 0.1", "up j", "hit Character Floor", "wait 0.1");
		bailCentral bail = Play.Script<bailCentral>("MainScriptController");
		// Taps of s pitch the board back until a bail starts, after at most 10 taps.
		for (int i = 0; i < 10 && !bail.isBailing; i++) Play.Do("down s", "wait 0.1", "up s", "wait 0.1");
		Assert.True(bail.isBailing);
		// Rebuilt 3 s after the bail began; a second bail would rebuild again.
		Play.Do("wait 3.2");
		List<Transform> pieces = Pieces();
		Play.Do("wait 1");
		// If the piece list is still the same a second later, no second rebuild has happened.
		Assert.Equal(pieces, Pieces());
		Play.Do("wait 1.2");
		// About 5.4 s after the bail loop (3.2 + 1 + 1.2), the bail is over and the track moves
		// again.
		Assert.False(bail.isBailing);
		Assert.True(Play.TrackMoves());
	}

	[Fact]
	public void HeldGrindOnARailScoresAndReleaseLeavingAndMissingEachAct()
	{
		Play.StartRound();
		Spawn(0, "TestRail");
		// Pressing at (100, 450) before the contact keeps the finger down, so the grind starts
		// held. The skater then sits at y 0.6.
		Play.Do("press 100 450", "wait 0.1", "hit Character TestRail", "wait 0.1");
		Assert.Equal("grindRight", Play.Clip("Skater"));
		Assert.Equal(0.6f, Play.Shown("Skater", "position", 1), 3);
		Assert.Equal(1, score.getMulti());
		Assert.Contains("bg=<balanceMarker>", Play.Screen());
		Play.Do("wait 0.4");
		Assert.InRange(score.getScore(), 2, 3);
		float x = Play.Shown("Character", "position", 0);
		// Releasing the finger ends horizontal balance and moves the character in x. Breaking the
		// contact with apart then returns the clip to idle.
		Play.Do("release", "wait 0.1");
		Balance balance = Play.Script<Balance>("Player");
		Assert.False(balance.horizontalBalance);
		Assert.NotEqual(x, Play.Shown("Character", "position", 0));
		Play.Do("apart Character TestRail", "wait 0.1");
		Assert.Equal("idle", Play.Clip("Skater"));

		Play.StartRound();
		Spawn(0, "TestRail");
		x = Play.Shown("Character", "position", 0);
		// With no finger held, the rail pushes the character: -0.4 in x after 0.07 s and -1.2
		// after 0.14 s, and the multiplier stays 0.
		Play.Do("hit Character TestRail", "wait 0.07");
		Assert.Equal(x - 0.4f, Play.Shown("Character", "position", 0), 3);
		Play.Do("wait 0.07");
		Assert.Equal(x - 1.2f, Play.Shown("Character", "position", 0), 3);
		Assert.Equal(0, score.getMulti());
	}

	[Fact]
	public void LeaningPastEitherLimitOnARailBails()
	{
		foreach (string key in new[] { "d", "a" })
		{
			Play.StartRound();
			Spawn(0, "TestRail");
			Play.Do("press 100 450", "wait 0.1", "hit Character TestRail", "wait 0.1");
			Balance balance = Play.Script<Balance>("Player");
			Assert.True(balance.horizontalBalance);
			for (int i = 0; i < 10 && balance.horizontalBalance; i++) Play.Do("down " + key, "wait 0.04", "up " + key, "wait 0.04");
			Assert.True(Play.Script<bailCentral>("MainScriptController").isBailing);
			// Leaning with d falls at -90 degrees, and leaning with a falls at 90.
			Assert.Equal(key == "d" ? -90 : 90, balance.fallAngle);
		}

		// Met with the device tilted, that tilt is level: the roll drifts by chance alone, at most 1.6 degrees a frame.
		Play.StartRound();
		Spawn(0, "TestRail");
		Play.Do("press 100 450", "wait 0.1", "tilt 0.1 0", "hit Character TestRail", "wait 0.1");
		float roll = Play.Shown("SkaterModel", "euler", 0);
		Play.Do("wait 0.2");
		// Adding 360 and taking % 360 turns a change that wraps past 0 into a small positive one;
		// 359 to 2 gives 3.
		Assert.InRange((Play.Shown("SkaterModel", "euler", 0) - roll + 360) % 360, 0, 9.7f);
		// A tilt after the rider meets the rail leans it well past that drift.
		roll = Play.Shown("SkaterModel", "euler", 0);
		Play.Do("tilt 0.4 0", "wait 0.2");
		// The range 15 to 180 accepts any lean of at least 15 degrees in the positive direction
		// within 0.2 s.
		Assert.InRange((Play.Shown("SkaterModel", "euler", 0) - roll + 360) % 360, 15, 180);
	}

	[Fact]
	public void BailShowsTheScoreRebuildsSavesAndResumes()
	{
		Play.StartRound();
		Play.Do("down j", "wait 0.1", "up j", "hit Character Floor");
		Play.Level(2);
		// A manual followed by a flip builds a score above 1. Touching the floor 0.1 s into the
		// flip then bails, and after 1.2 s the "Bail" text shows the score.
		Play.Do("down l", "wait 0.1", "up l");
		float made = score.getScore();
		Assert.True(made > 1);
		Play.Do("hit Character Floor", "wait 1.2");
		Assert.Contains("\"Bail\\nScore: ", Play.Screen());
		Play.Do("wait 2");
		Assert.Equal(0, score.getMulti());
		Assert.Equal(11, PieceOffsets().Count);
		Assert.True(Play.Exists("TutorialPiece(Clone)"));
		// The high score is saved as the whole part of the score. A lower score passed to
		// checkNewScore leaves it unchanged.
		Assert.Equal((int)made, PlayerPrefs.GetInt("highScore"));
		Play.Script<highScore>("MainScriptController").checkNewScore(made - 1);
		Assert.Equal((int)made, PlayerPrefs.GetInt("highScore"));
		// The track speed is 0 during the bail. After another 2.1 s the score is cleared, the
		// "Bail" text is gone and the track moves.
		Assert.Equal(0, Play.Script<PlatformMovement>("MainScriptController").speed);
		Play.Do("wait 2.1");
		Assert.Equal(0, score.getScore());
		Assert.DoesNotContain("Bail", Play.Screen());
		Assert.True(Play.TrackMoves());

		Play.StartRound();
		// This round reaches the bail only through send commands, which call the named script
		// methods. It sets the score to 5 and bails with no landing.
		Play.Do("send Scripts Score.setScore 5", "send Scripts bailCentral.bails", "wait 2.1");
		Assert.Equal(5, PlayerPrefs.GetInt("highScore"));
		Assert.Equal(0, score.getScore());
	}

	[Fact]
	public void HudFollowsScoreMultiplierComboAndGoals()
	{
		Play.StartRound();
		string screen = Play.Screen();
		Assert.Contains("\"Score: 0.00\"", screen);
		Assert.Contains("\"Multiplier Goal: 2\"", screen);
		Assert.Contains("\"Combo Goal: 3s 1x\"", screen);
		Assert.Contains("\"Score Goal: 10\"", screen);
		Assert.Contains("\"High Score: 0.00\"", screen);
		Play.Do("down j", "wait 0.1", "up j", "hit Character Floor");
		// After the manual has lasted 2.1 s, the combo shows 2s, and the score label matches the
		// score written with two decimals.
		Play.Level(2.1);
		screen = Play.Screen();
		Assert.Contains("\"Multiplier: 1x\"", screen);
		Assert.Contains("\"Combo Length: 2s\"", screen);
		Assert.Contains("\"Score: " + score.getScore().ToString("F2") + "\"", screen);
	}

	[Fact]
	public void GoalsTurnTheBillboardsAndAreSavedAndReadBack()
	{
		Play.StartRound();
		Play.Do("down j", "wait 0.1", "up j", "hit Character Floor");
		// After 2.8 s of manual, Billboard1 still shows the ad. Half a second more carries the
		// combo past the first goal of 3s 1x and turns the billboard.
		Play.Level(2.8);
		Assert.Contains("texture ad", Play.Do("show Billboard1"));
		Play.Level(0.5);
		Assert.Contains("texture comboGoal", Play.Do("show Billboard1"));
		Play.Level(2.1);
		Assert.Contains("texture ad", Play.Do("show Billboard2"));
		Play.Do("down l");
		Play.Level(1);
		Play.Do("up l");
		// A flip held over a second of play turns Billboard1 to multiplierGoal.
		Assert.Contains("texture multiplierGoal", Play.Do("show Billboard1"));
		Play.Do("wait 2.1", "send Scripts Score.setScore 10", "wait 0.1");
		Assert.Contains("texture scoreGoal", Play.Do("show Billboard1"));
		// Reaching 1000 through setScore and AddToScore logs "Item Unlocked". The saved
		// achievement counters must then read 1, 1 and 2.
		Play.Do("send Scripts Score.setScore 999", "send Scripts Score.AddToScore 1");
		Assert.Contains("Item Unlocked", Play.log.ToString());
		Play.Do("wait 0.1");
		Assert.Contains("\"Score Goal: Done\"", Play.Screen());
		Assert.Equal(1, PlayerPrefs.GetInt("nextComboAchievementNum"));
		Assert.Equal(1, PlayerPrefs.GetInt("nextMultiAchievementNum"));
		Assert.Equal(2, PlayerPrefs.GetInt("nextCScoreAchievementNum"));
		// After a restart the HUD shows the next goals, read back from those saved counters.
		Play.Restart("game");
		Play.Do("wait 0.1");
		string screen = Play.Screen();
		Assert.Contains("\"Combo Goal: 10s 3x\"", screen);
		Assert.Contains("\"Multiplier Goal: 4\"", screen);
		Assert.Contains("\"Score Goal: Done\"", screen);
	}

	[Fact]
	public void MainMenuButtonLoadsTestUiWhichShowsTheBestRightAway()
	{
		Play.StartRound();
		Play.Do("down j", "wait 0.1", "up j", "hit Character Floor");
		Play.Level(2);
		Play.Do("down l", "wait 0.1", "up l", "hit Character Floor", "wait 0.1");
		// The best score is taken as an int because the menu text is compared with its whole part.
		int best = (int)Play.Script<highScore>("MainScriptController").getHighScore();
		Assert.True(best > 0);
		Play.Click(720, 50);
		// Right after the click the game's script object is gone and Menu exists, but the high
		// score text appears only after the 3.5 s wait.
		Assert.Null(GameObject.FindWithTag("MainScriptController"));
		Assert.True(Play.Exists("Menu"));
		Play.Do("wait 3.5");
		Assert.Contains("\"high score: " + best + "\"", Play.Screen());
	}

	[Fact]
	public void TenSecondsOffTheFloorWinsTheChallenge()
	{
		Play.StartRound();
		// After 9 s off the floor there is no victory yet. Another 1.2 s passes 10 s, and the
		// victory is logged.
		Play.Do("hit Character Floor", "wait 0.1", "apart Character Floor", "wait 9");
		Assert.DoesNotContain("Victory", Play.log.ToString());
		Play.Do("wait 1.2");
		Assert.Contains("Keep Feet Off Ground Challenge: Victory", Play.log.ToString());
	}

	[Fact]
	public void SceneryMovesAndThePiecesShoveThePlayer()
	{
		Play.StartRound();
		Play.Do("tilt 0.05 0", "wait 0.5", "tilt 0 0");
		// Sky must match Follow in x to two decimals, and Strip's texture offset must move in x
		// only.
		Assert.Equal(Play.Shown("Follow", "position", 0), Play.Shown("Sky", "position", 0), 2);
		Assert.NotEqual(0, Play.Shown("Sign", "euler", 2));
		Assert.Matches(@"offset \(0\.\d+, 0\)", Play.Do("show Strip"));
		Assert.True(Play.Shown("Car", "position", 2) > 0);
		Play.Do("hit ObstacleLane CarBumper", "wait 0.1");
		// Precision 0 compares whole numbers, so the bumper hit must put the car back at z -20.
		Assert.Equal(-20, Play.Shown("Car", "position", 2), 0);
		Assert.DoesNotContain("Exception", Play.log.ToString());
		// The conveyor belt: tile 0 goes to the end once every 2 s, and the tiles stay on it.
		int moves = Regex.Matches(Play.log.ToString(), "belt it").Count;
		for (int i = 0; i < 8; i++)
		{
			Play.Do("wait 0.5");
			for (int tile = 0; tile < 4; tile++) Assert.InRange(Play.Shown("Tile" + tile, "position", 2), -2, 6);
		}
		Assert.Equal(moves + 2, Regex.Matches(Play.log.ToString(), "belt it").Count);
		// Prefabs 2 and 3 must each push the character more than 0.4 toward negative x. Each one
		// is destroyed before the next is spawned.
		foreach (int prefab in new[] { 2, 3 })
		{
			GameObject piece = Spawn(prefab, "Shover");
			float x = Play.Shown("Character", "position", 0);
			Play.Do("hit Character Shover", "wait 0.04", "apart Character Shover", "wait 0.1");
			Assert.True(Play.Shown("Character", "position", 0) < x - 0.4f);
			Object.Destroy(piece);
			Play.Do("wait 0.1");
		}
	}

	[Fact]
	public void ARampMetRightAfterItIsPlacedPlaysItsClip()
	{
		Play.StartRound();
		Spawn(1, "TestRamp");
		// A contact within 0.04 s of placing the ramp must play the ramp clip and log no
		// exception.
		Play.Do("hit Character TestRamp", "wait 0.04");
		Assert.Equal("ramp", Play.Clip("Skater"));
		Assert.DoesNotContain("Exception", Play.log.ToString());
	}

	[Fact]
	public void EndingTheRoundResetsAndResumes()
	{
		Play.StartRound();
		Play.Do("tilt 0.1 0", "down j", "wait 0.1", "up j", "hit Character Floor", "wait 1", "tilt 0 0");
		Assert.True(score.getScore() > 0);
		// Calling setPlaceObjectBool with false ends the round. The score returns to 0 and x
		// returns to 0 at one decimal, balance is off, and the track again has 11 pieces.
		Play.Do("send Scripts RandomObjects.setPlaceObjectBool false", "wait 0.1");
		Assert.Equal(0, score.getScore());
		Assert.Equal(0, Play.Shown("Character", "position", 0), 1);
		Assert.False(Play.Script<Balance>("Player").verticalBalance);
		Assert.Equal(11, PieceOffsets().Count);
		Assert.True(Play.TrackMoves());
	}
}
