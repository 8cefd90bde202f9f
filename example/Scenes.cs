/*
 * Registers the scene builders and supplies the helpers they all use. All maps each scene name to
 * its builder; Engine.Load runs that builder and then sends Awake to every object it made. Make,
 * Blank, Clip and Skin create the objects, named textures, named clips and skins that the builders
 * fill fields with. Keeper builds the carried-over object that both menu scenes add.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// The scenes the editor would have saved, made in code: each creates its objects and sets the fields
// the inspector would have set. Missing art is a blank texture named after what it shows.
public static partial class Scenes
{
	public static Dictionary<string, Action> All()
	{
		// The first-scene argument passed through Program and the playSceneName and tutorialName
		// fields below use these keys; Begin prints "unknown scene" for a first scene that is not
		// in this map.
		return new Dictionary<string, Action>
		{
			{ "testui", TestUi },
			{ "menu", Menu },
			{ "game", Game },
			{ "tutorial", Tutorial }
		};
	}

	static Texture2D Blank(string name)
	{
		// This is a 1×1 texture. Only its name tells textures apart, and that name is what the
		// show command prints.
		Texture2D texture = new Texture2D(1, 1);
		texture.name = name;
		return texture;
	}

	static AnimationClip Clip(string name)
	{
		AnimationClip clip = new AnimationClip();
		clip.name = name;
		return clip;
	}

	static GUISkin Skin(params string[] styles)
	{
		GUISkin skin = new GUISkin();
		// Each style name becomes one GUIStyle carrying that name, in order: Skin("manual") has
		// one custom style, and Skin() has none.
		skin.customStyles = Array.ConvertAll(styles, name => new GUIStyle { name = name });
		return skin;
	}

	static GameObject Make(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, string tag = "Untagged")
	{
		GameObject made = new GameObject(name);
		made.tag = tag;
		// The parent is set before the position, and position is world space, so a child lands at
		// exactly (x, y, z) wherever its parent is. For example, Make("Follow", 0, 0.5f, 0,
		// player) is at world y 0.5 even if the player has moved.
		if (parent != null) made.transform.parent = parent.transform;
		made.transform.position = new Vector3(x, y, z);
		return made;
	}

	// The object kept across loads: the saved best and the how-to-play overlay that starts a round.
	static void Keeper()
	{
		GameObject keeper = Make("Keeper", tag: "DontDestroy");
		keeper.AddComponent<highScore>();
		LoadScript load = keeper.AddComponent<LoadScript>();
		// LoadScript is disabled here. Engine still sends it Awake after the scene is built, but
		// Start, Update and OnGUI come only once something enables it.
		load.enabled = false;
		load.mainSkin = Skin("mainHeading", "donebutton");
		load.headingText = "How to play";
		load.images = new[] { Blank("howToPlay") };
		load.backGroundBG = Blank("loadBackground");
		load.tutorialImage = Blank("controls");
	}

	// Scene "testui": the main menu set of the first part.
	static void TestUi()
	{
		GameObject menu = Make("Menu");
		splashScreenScript splash = menu.AddComponent<splashScreenScript>();
		splash.companySplashLength = 1;
		splash.gameSplashLength = 1;
		splash.splashImage = Blank("splashBackground");
		splash.companyLogoTex = Blank("companyLogo");
		splash.gameLogoTex = Blank("gameLogo");
		MainMenu mainMenu = menu.AddComponent<MainMenu>();
		// MainMenu and options start disabled like LoadScript: they are woken but not started or
		// updated until enabled.
		mainMenu.enabled = false;
		mainMenu.rollOverImages = new[] { Blank("coverArt1"), Blank("coverArt2") };
		mainMenu.mainMenuSkin = Skin("mainMenu");
		mainMenu.buttonBG = Blank("buttonBackground");
		// Button sizes are given as ratios. This scene uses 3 buttons with ratios 3 and 6; the
		// menu scene uses 4 buttons with 4 and 8.
		mainMenu.buttonBGXRatio = 3;
		mainMenu.buttonBGYRatio = 1.5f;
		mainMenu.buttonXRatio = 3;
		mainMenu.buttonYRatio = 6;
		mainMenu.numButtons = 3;
		mainMenu.playSceneName = "game";
		options options = menu.AddComponent<options>();
		options.enabled = false;
		options.optionsBG = Blank("optionsBackground");
		menuNavigate navigate = menu.AddComponent<menuNavigate>();
		navigate.playSceneName = "game";
		navigate.tutorialName = "tutorial";

		// Keeper is built partway through the scene; each menu scene makes its own.
		Keeper();

		GameObject title = Make("Title");
		title.AddComponent<TextMesh>();
		Fix3dTextJS title3d = title.AddComponent<Fix3dTextJS>();
		// The Arabic title is set on the fixer component rather than on the TextMesh beside it,
		// with tashkeel turned off.
		title3d.text = "تَزَلَّجْ 2015";
		title3d.tashkeel = false;
		GameObject line = Make("Line");
		line.AddComponent<GUIText>();
		FixGUITextJS lineText = line.AddComponent<FixGUITextJS>();
		lineText.text = "أَعلى نتيجة 100";
		lineText.hinduNumbers = false;
	}

	// Scene "menu": the menu set of the second part.
	static void Menu()
	{
		GameObject menu = Make("Menu");
		splashScreen splash = menu.AddComponent<splashScreen>();
		splash.companySplashLength = 1;
		splash.gameSplashLength = 1;
		splash.splashImage = Blank("splashBackground");
		splash.companyLogoTex = Blank("companyLogo");
		splash.gameLogoTex = Blank("gameLogo");
		MainMenuGUI mainMenu = menu.AddComponent<MainMenuGUI>();
		mainMenu.enabled = false;
		mainMenu.rollOverImages = new[] { Blank("coverArt1"), Blank("coverArt2") };
		mainMenu.mainMenuSkin = Skin("mainMenu");
		mainMenu.buttonBG = Blank("buttonBackground");
		mainMenu.buttonBGXRatio = 3;
		mainMenu.buttonBGYRatio = 1.5f;
		mainMenu.buttonXRatio = 4;
		mainMenu.buttonYRatio = 8;
		mainMenu.numButtons = 4;
		mainMenu.playSceneName = "game";
		optionsGUI options = menu.AddComponent<optionsGUI>();
		options.enabled = false;
		options.optionsBG = Blank("optionsBackground");
		tutorialGUI tutorial = menu.AddComponent<tutorialGUI>();
		tutorial.enabled = false;
		tutorial.tutorialBG = Blank("tutorialBackground");
		Keeper();

		GameObject title = Make("Title");
		title.AddComponent<TextMesh>();
		// Here the title and the line use the CS versions of the fixer components and leave their
		// other options at their defaults.
		title.AddComponent<Fix3dTextCS>().text = "تَزَلَّجْ 2015";
		GameObject line = Make("Line");
		line.AddComponent<GUIText>();
		line.AddComponent<FixGUITextCS>().text = "أَعلى نتيجة 100";
		GameObject example = Make("Example");
		example.AddComponent<GUIText>();
		example.AddComponent<SetArabicTextExample>().text = "كتاب سلام";
	}
}
