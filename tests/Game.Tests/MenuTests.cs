/*
 * Checks the two menu scenes end to end: each test starts a scene in a fresh folder, advances game
 * time with wait commands and reads the printed screen description. For testui, it checks the
 * splash timing, the buttons and cover art, the saved high score, and the buttons and messages
 * that load the game or tutorial, open the options page or quit. For menu, it reaches each page
 * and button by click position. In both scenes it checks the Arabic text fixers code point by code
 * point.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The two menu scenes: testui (first part) and menu (second part).
public class MenuTests
{
	[Fact]
	public void TestUiShowsBothSplashesThenTheButtonsOverChangingArt()
	{
		// The waits below trace the splash timing: landscape and company logo by 0.5 s, game logo
		// with no buttons yet by 1.5 s, buttons by 3.5 s. Later tests wait 3.5 s for that reason.
		Play.Start("testui");
		Assert.Contains("orientation Portrait", Play.Screen());
		Play.Do("wait 0.5");
		Assert.Contains("orientation LandscapeLeft", Play.Screen());
		Assert.Contains("bg=<companyLogo>", Play.Screen());
		Play.Do("wait 1");
		string screen = Play.Screen();
		Assert.Contains("bg=<gameLogo>", screen);
		Assert.DoesNotContain("newGame", screen);
		Play.Do("wait 2");
		screen = Play.Screen();
		Assert.Contains("button 0,140,426.667,120 \"newGame\" style=mainMenu", screen);
		Assert.Contains("\"high score: 0\"", screen);
		Assert.Contains("\"exit\"", screen);
		// This captures whichever numbered cover art is showing, so two seconds later that same
		// name must be gone, whatever art it started on.
		string art = Regex.Match(screen, @"bg=<(coverArt\d)>").Groups[1].Value;
		Play.Do("wait 2");
		Assert.DoesNotContain(art, Play.Screen());
	}

	[Fact]
	public void SavedHighScoreIsShownAfterARestart()
	{
		Play.Start("testui");
		// The value is set after Start has made a fresh folder. Restart keeps that folder, so the
		// value survives, whereas Start would begin again with empty prefs.
		PlayerPrefs.SetInt("highScore", 42);
		Play.Restart("testui");
		Play.Do("wait 3.5");
		Assert.Contains("\"high score: 42\"", Play.Screen());
	}

	[Fact]
	public void NewGameEnablesTheOverlayAndLoadsTheGame()
	{
		Play.Start("testui");
		Play.Do("wait 3.5");
		// This point lies inside the newGame button drawn at 0,140 with size 426.667 by 120, that
		// is, x from 0 to 426.667 and y from 140 to 260.
		Play.Click(100, 200);
		Assert.True(Play.Script<LoadScript>("DontDestroy").enabled);
		Assert.NotNull(GameObject.FindWithTag("MainScriptController"));
		Assert.Contains("\"Play\" style=donebutton", Play.Screen());
	}

	[Fact]
	public void ExitEndsTheProgram()
	{
		Play.Start("testui");
		Play.Do("wait 3.5");
		Play.Click(100, 520);
		// A false result from Engine.Execute is read as the program having ended.
		Assert.False(Engine.Execute("screen"));
	}

	[Fact]
	public void NavigationLoadsTheGameTheTutorialOrQuits()
	{
		Play.Start("testui");
		// Each navigation method is sent straight to Menu without waiting out the splashes. The
		// click at 700,680 is the Play press that Play.StartRound also uses.
		Play.Do("send Menu menuNavigate.loadPlayScene", "wait 0.1");
		Assert.Contains("\"Play\" style=donebutton", Play.Screen());
		Play.Click(700, 680);
		Assert.True(Play.TrackMoves());
		// Start runs again between cases, so each case begins from a new folder and a reloaded
		// scene.
		Play.Start("testui");
		Play.Do("send Menu menuNavigate.loadTutorial", "wait 0.1");
		Assert.Contains("Text Instruction \"Instruction:\\n\\nTilt device to move character\"", Play.Screen());
		Play.Click(700, 680);
		Assert.True(Play.TrackMoves());
		Play.Start("testui");
		Play.Do("wait 3.5", "send Menu MainMenu.howToPlay", "wait 0.1");
		Assert.True(Play.Exists("Instruction"));
		Assert.True(Play.Script<LoadScript>("DontDestroy").enabled);
		Play.Start("testui");
		Play.Do("send Menu menuNavigate.quit");
		Assert.False(Engine.Execute("screen"));
	}

	[Fact]
	public void OptionsPageGoesBackToTheButtonsAlone()
	{
		Play.Start("testui");
		Play.Do("wait 3.5", "send Menu MainMenu.setOptionsActive", "wait 0.1");
		string screen = Play.Screen();
		Assert.Contains("bg=<optionsBackground>", screen);
		Assert.Contains("button 0,0,256,128 \"back\"", screen);
		Assert.Contains("\"Color Scheme:\"", screen);
		// This point lies inside the back button at 0,0, sized 256 by 128.
		Play.Click(10, 10);
		Play.Do("wait 0.1");
		screen = Play.Screen();
		Assert.Contains("\"newGame\"", screen);
		Assert.DoesNotContain("optionsBackground", screen);
		Assert.DoesNotContain("back", screen);
	}

	[Fact]
	public void SecondMenuPagesAndButtons()
	{
		Play.Start("menu");
		Play.Do("wait 0.5");
		Assert.Contains("bg=<companyLogo>", Play.Screen());
		Play.Do("wait 3");
		string buttons = Play.Screen();
		Assert.Contains("\"new game\"", buttons);
		Assert.Contains("\"how to play\"", buttons);
		Assert.Contains("\"options\"", buttons);
		Assert.Contains("\"exit\"", buttons);
		// In this scene the buttons are clicked at x 600. Judging by the pages reached, y 300
		// opens how to play, 420 options, 180 new game and 540 exit.
		Play.Click(600, 300);
		string page = Play.Screen();
		Assert.Contains("bg=<tutorialBackground>", page);
		Assert.Contains("\"back\"", page);
		Play.Click(10, 10);
		Play.Do("wait 0.1");
		// Counting "button" before the page and after back checks that exactly the same number of
		// buttons returns.
		Assert.Equal(Regex.Matches(buttons, "button").Count, Regex.Matches(Play.Screen(), "button").Count);
		Assert.DoesNotContain("tutorialBackground", Play.Screen());
		Play.Click(600, 420);
		page = Play.Screen();
		Assert.Contains("bg=<optionsBackground>", page);
		Assert.Contains("\"Color Scheme:\"", page);
		Play.Click(10, 10);
		Play.Do("wait 0.1");
		Assert.DoesNotContain("optionsBackground", Play.Screen());
		Play.Click(600, 180);
		Play.Click(700, 680);
		Assert.True(Play.TrackMoves());
		Play.Start("menu");
		Play.Do("wait 3.5");
		Play.Click(600, 540);
		Assert.False(Engine.Execute("screen"));
	}

	[Fact]
	public void ArabicTextsAreShapedAsEachScriptAsks()
	{
		Play.Start("testui");
		Play.Do("wait 0.1");
		string screen = Play.Screen();
		// No tashkeel, Hindu numbers; then tashkeel, Western numbers.
		Assert.Contains("TextMesh Title \"\u0662\u0660\u0661\u0665 \uFE9E\uFEDF\uFEB0\uFE97\"", screen, StringComparison.Ordinal);
		// Ordinal comparison makes every code point count, so a different letter form, mark or
		// digit form fails even where a culture-aware comparison might treat the strings as equal.
		Assert.Contains("GUIText Line \"100 \uFE94\uFEA0\uFEF4\uFE98\uFEE7 \uFEF0\uFEE0\uFECB\uFE83\u064E\"", screen, StringComparison.Ordinal);
		Play.Start("menu");
		Play.Do("wait 0.1");
		screen = Play.Screen();
		// The menu scene's fixer keeps the marks in the Title between the shaped letters, and
		// gives the Line non-Western digits, the reverse of testui.
		Assert.Contains("TextMesh Title \"\u0662\u0660\u0661\u0665 \uFE9E\u0652\uFEDF\u064E\u0651\uFEB0\u064E\uFE97\u064E\"", screen, StringComparison.Ordinal);
		Assert.Contains("GUIText Line \"\u0661\u0660\u0660 \uFE94", screen, StringComparison.Ordinal);
		// The screen prints newlines as literal \n pairs, so the raw words and their expected
		// shaped form are matched with those pairs in place.
		Assert.Contains("\\nكتاب سلام\\n\\nWill appear correctly as:\\n\uFEE1\uFEFC\uFEB3 \uFE8F\uFE8E\uFE98\uFEDB\"", screen, StringComparison.Ordinal);
	}

	[Fact]
	public void MarksBetweenLamAndAlefKeepTheLigature()
	{
		Play.Start("testui");
		Play.Do("send Title Fix3dTextJS.text سَلَام", "wait 0.1");
		// The JS fixer's expected Title has only three code points and none of the input's marks.
		Assert.Contains("TextMesh Title \"\uFEE1\uFEFC\uFEB3\"", Play.Screen(), StringComparison.Ordinal);
		Play.Start("menu");
		Play.Do("send Title Fix3dTextCS.text سَلَام", "wait 0.1");
		// The CS fixer's expected Title keeps two of the marks, one after the joined pair and one
		// at the end.
		Assert.Contains("TextMesh Title \"\uFEE1\uFEFC\u064E\uFEB3\u064E\"", Play.Screen(), StringComparison.Ordinal);
	}

	[Fact]
	public void DigitsWithNoArabicLetterTakeHinduForms()
	{
		Play.Start("testui");
		// Digits alone, with no Arabic letter, come back as four code points, one per digit in the
		// same order.
		Play.Do("send Title Fix3dTextJS.text 2015", "wait 0.1");
		Assert.Contains("TextMesh Title \"\u0662\u0660\u0661\u0665\"", Play.Screen(), StringComparison.Ordinal);
	}
}
