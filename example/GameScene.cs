/*
 * Builds the play scene in code: each helper creates objects with Make, adds the game's components
 * and fills their fields with named blank textures, named empty clips and skins. Game calls
 * PlayObjects for what it shares with the tutorial scene, then adds further objects, a car lane
 * and a conveyor of four tiles. PlayObjects must create the player before calling Scripts, because
 * Scripts reads the player's CharacterMovement to give Manual and FlipTrick the same skater and
 * board. Scripts also builds the track pieces through Piece, Rail and Ramp and hands each to
 * Engine.Prefab, which takes them out of the scene's object list. All of this runs inside
 * Engine.Load, which sends Awake only after every object exists.
 */
using UnityEngine;

public static partial class Scenes
{
	// Scene "game": the endless track, the player, the tricks and the boards, joined as the scripts look
	// each other up.
	static void Game()
	{
		GameObject player, track;
		// Builds the shared Base, floor, camera, player and scripts object; the returned scripts
		// object is what the Destroyer below is given.
		GameObject scripts = PlayObjects(out player, out track);

		// The Destroyer stands 10 units behind the player's starting z of 0, while each piece
		// carries a DestroyTrigger 5 units behind its own origin (see Piece).
		Make("Destroyer", 0, 0, -10).AddComponent<Destroyer>().MainScriptHolder = scripts;
		Make("Sky").AddComponent<RigidFreeze>().origPos = new Vector3(0, 10, 50);
		GameObject sign = Make("Sign", 5, 2, 20);
		// The sign's pivot is a separate object at the sign's x and z but at ground height (y 0),
		// not a child of the sign.
		sign.AddComponent<rotateTest>().rotatePoint = Make("SignPivot", 5, 0, 20);
		GameObject strip = Make("Strip", -6, 0, 10);
		// The strip gets its own Material holding the blank "strip" texture; Engine's show command
		// prints that texture's name and the material offset.
		strip.AddComponent<Renderer>().material = new Material { mainTexture = Blank("strip") };
		strip.AddComponent<TextureScroll>();

		GameObject car = Make("Car", 8, 0, 0);
		// The bumper is a child of the car, one unit ahead of it in z, and the lane's colName
		// repeats the bumper's name as a string.
		Make("CarBumper", 8, 0, 1, car);
		ObjectMovement lane = Make("ObstacleLane", 8, 0, 30).AddComponent<ObjectMovement>();
		// The lane holds a single car; its spawn point sits at z -20 while the lane object is at z
		// 30, both on the car's x of 8.
		lane.objectsArr = new[] { car };
		lane.spawnPoint = Make("CarSpawn", 8, 0, -20);
		lane.colName = "CarBumper";
		lane.speed = 2;

		moveConveyorBelt belt = Make("Conveyor", -8, 0, 0).AddComponent<moveConveyorBelt>();
		belt.tiles = new GameObject[4];
		// Tiles are placed 2 apart along z: Tile0 at 0, Tile1 at 2, Tile2 at 4, Tile3 at 6, the
		// same step as movementDistance 2 and the lastPos z of 2.
		for (int i = 0; i < belt.tiles.Length; i++) belt.tiles[i] = Make("Tile" + i, -8, 0, 2 * i);
		belt.movementDistance = 2;
		belt.speed = 1;
		belt.lastPos = new Vector3(0, 0, 2);
	}

	// What the game and the tutorial share: the moving Base, the Floor, the camera, the player and the
	// scripts object.
	static GameObject PlayObjects(out GameObject player, out GameObject track)
	{
		// The Base is the object that PlatformMovement moves and that RandomObjects parents pieces
		// to, because Scripts sets both fields from this track.
		track = Make("Base", tag: "Base");
		Make("Floor");
		// The camera sits 3 up and 6 back from the player's start at the origin.
		Make("MainCamera", 0, 3, -6, tag: "MainCamera").AddComponent<Camera>();
		GameObject scripts = Make("Scripts", tag: "MainScriptController");
		// Player has to run before Scripts, which reads back the CharacterMovement that Player
		// adds.
		player = Player();
		Scripts(scripts, player, track);
		return scripts;
	}

	// The player named Character: its skater and board, balance and movement.
	static GameObject Player()
	{
		// Make gives world positions, so the player starts at y 0.5, the same value given to
		// CharacterMovement.yPos below, and its children are placed at that world height too.
		GameObject player = Make("Character", 0, 0.5f, 0, tag: "Player");
		player.AddComponent<Rigidbody>();
		GameObject skater = Make("Skater", 0, 0.5f, 0, player, "AnimChar");
		skater.AddComponent<Animation>();
		GameObject model = Make("SkaterModel", 0, 0.5f, 0, skater);
		// Only the model inside the skater is turned, 90 degrees about y; Balance.carl refers to
		// this model.
		model.transform.eulerAngles = new Vector3(0, 90, 0);
		GameObject board = Make("Board", 0, 0.5f, 0, player, "Board");
		board.AddComponent<Animation>();
		Make("Follow", 0, 0.5f, 0, player, "Character");

		CharacterMovement move = player.AddComponent<CharacterMovement>();
		move.characterObject = skater;
		move.board = board;
		move.jumpAnimation = Clip("jump");
		move.boardJumpAnim = Clip("boardJump");
		move.idleAnim = Clip("idle");
		move.boardIdleAnim = Clip("boardIdle");
		// Skin() with no style names gives a skin whose customStyles array is empty.
		move.playerButtons = Skin();
		move.jumpImage = Blank("jump");
		move.speed = 5;
		move.yPos = 0.5f;
		move.charZPosObj = Make("CharZPos");
		// grounded is set true, so the player begins on the ground.
		move.grounded = true;

		Balance balance = player.AddComponent<Balance>();
		balance.maxHBal = 30;
		balance.minHBal = 330;
		balance.maxBoardRot = 330;
		balance.board = board;
		balance.charForAnim = skater;
		// Balance receives the same clip objects that CharacterMovement holds, not new clips of
		// the same name.
		balance.charIdleAnimation = move.idleAnim;
		balance.boardIdleAnimation = move.boardIdleAnim;
		balance.balanceBG = Blank("balanceBar");
		balance.marker = Blank("balanceMarker");
		balance.BGTexture = Blank("bailBackground");
		// HPivot is a child of the player placed at world (0,0,0), half a unit below the player's
		// y of 0.5; the tutorial's ManualBalance and TiltToBalance steps reuse this pivot.
		balance.hPivot = Make("HPivot", 0, 0, 0, player);
		balance.carl = model;
		player.AddComponent<FeetOffGroundChallenge>();
		return player;
	}

	// The scripts object tagged MainScriptController: track, score, goals and tricks.
	static void Scripts(GameObject scripts, GameObject player, GameObject track)
	{
		// One skin with four named styles is shared by Score, ComboAchievement and
		// AccomplishmentsCentral; the buttons skin holds only "manual" and goes to Grind, Manual
		// and FlipTrick.
		GUISkin scoreSkin = Skin("mainScore", "multiplier", "combo", "goal");
		GUISkin buttons = Skin("manual");
		Texture2D ad = Blank("ad");
		GameObject[] boards = { Make("Billboard1", -10, 5, 40), Make("Billboard2", 10, 5, 40) };
		// Each billboard gets its own Material, but all of them use the same ad texture object,
		// which ComboAchievement and scoreAccomplishments also keep as origTex.
		foreach (GameObject billboard in boards) billboard.AddComponent<Renderer>().material = new Material { mainTexture = ad };

		PlatformMovement platform = scripts.AddComponent<PlatformMovement>();
		platform.movementObject = track;
		platform.speed = 5;
		platform.pauseImage = Blank("pause");
		platform.playImage = Blank("play");
		RandomObjects pieces = scripts.AddComponent<RandomObjects>();
		// The next three lines reach into this array by index: 2 gets Rebound, 3 TriAnglePusher
		// and 4 BailProcessor, so reordering the array attaches them to other pieces.
		pieces.objectPrefabs = new[] { Rail(), Ramp(), Piece("Trampoline"), Piece("Pusher"), Piece("Obstacle") };
		pieces.objectPrefabs[2].AddComponent<Rebound>().reboundAmount = 1;
		pieces.objectPrefabs[3].AddComponent<TriAnglePusher>();
		pieces.objectPrefabs[4].AddComponent<BailProcessor>();
		// Pieces are parented to the moving Base; the tutorial scene replaces this with a child of
		// the Base.
		pieces.parentObject = track;
		pieces.tutorialObject = Piece("TutorialPiece");
		pieces.tutorialObjectSpawn = Make("TutorialSpawn");
		// Prefab takes each piece and its children out of the scene's object list, so they get no
		// Awake, Start or Update, and the name-based commands can't find them.
		foreach (GameObject prefab in pieces.objectPrefabs) Engine.Prefab(prefab);
		Engine.Prefab(pieces.tutorialObject);
		scripts.AddComponent<Score>().scoreGUISkin = scoreSkin;
		ComboAchievement combo = scripts.AddComponent<ComboAchievement>();
		combo.comboAchievementArr = new float[] { 3, 10 };
		combo.comboAchievementMultiArr = new[] { 1, 3 };
		combo.multiAchievementArr = new float[] { 2, 4 };
		combo.scoreGUISkin = scoreSkin;
		combo.boards = boards;
		combo.origTex = ad;
		combo.comboTex = Blank("comboGoal");
		combo.multiTex = Blank("multiplierGoal");
		// scoreAccomplishments gets the same two billboards and ad texture as ComboAchievement,
		// with its own scoreGoal texture.
		scoreAccomplishments goals = scripts.AddComponent<scoreAccomplishments>();
		goals.scoreAchievementsArr = new float[] { 10, 1000 };
		goals.boards = boards;
		goals.tex = Blank("scoreGoal");
		goals.origTex = ad;
		scripts.AddComponent<AccomplishmentsCentral>().scoreGUISkin = scoreSkin;
		// The game scene adds its own highScore here; the Keeper object built by the menu scenes
		// carries another.
		scripts.AddComponent<highScore>();
		Grind grind = scripts.AddComponent<Grind>();
		grind.grindImage = Blank("grind");
		grind.playerButtons = buttons;
		scripts.AddComponent<buttonDown>();
		Manual manual = scripts.AddComponent<Manual>();
		manual.charManualAnimation = Clip("manual");
		manual.boardManualAnimation = Clip("boardManual");
		manual.playerButtons = buttons;
		manual.manualImage = Blank("manualButton");
		// Manual and FlipTrick get the very skater and board objects that CharacterMovement holds,
		// read back from the player made earlier in PlayObjects.
		CharacterMovement move = player.GetComponent<CharacterMovement>();
		manual.characterObject = move.characterObject;
		manual.board = move.board;
		FlipTrick flip = scripts.AddComponent<FlipTrick>();
		flip.charAnims = new[] { Clip("kickflip") };
		flip.boardAnims = new[] { Clip("boardKickflip") };
		flip.jumpTime = 0.5f;
		flip.vulnrableTime = 1;
		flip.playerButtons = buttons;
		flip.flipTrickImage = Blank("flip");
		flip.characterObject = move.characterObject;
		flip.board = move.board;
		bailCentral bail = scripts.AddComponent<bailCentral>();
		bail.BGTexture = Blank("bailBackground");
		bail.bailSkin = Skin();
		keyBoardControls keys = scripts.AddComponent<keyBoardControls>();
		// keyBoardControls is given both the scripts object and the player directly.
		keys.main = scripts;
		keys.charObj = player;
		scripts.AddComponent<mainMenuGUI>().tex = Blank("mainMenu");
	}

	// A track piece: its length along z and the trigger the Destroyer meets.
	static GameObject Piece(string name)
	{
		GameObject piece = Make(name);
		// Every piece is 5 long in z. Its DestroyTrigger sits at world z -5, which is 5 behind the
		// piece because the piece is made at the origin and Make places children in world
		// coordinates.
		piece.AddComponent<objectProperties>().zSize = 5;
		Make("DestroyTrigger", 0, 0, -5, piece);
		return piece;
	}

	/// <summary>
	/// All attach points sit 0.6 up: left at x 0.5, right at x -0.5, nose at x 0, with MinHeight at
	/// the same height. Being children, they are copied with the rail, and Instantiate points the
	/// copy's fields at the copy's own points.
	/// </summary>
	static GameObject Rail()
	{
		GameObject rail = Piece("Rail");
		RailScript script = rail.AddComponent<RailScript>();
		script.leftAttachPoint = Make("LeftAttach", 0.5f, 0.6f, 0, rail);
		script.rightAttachPoint = Make("RightAttach", -0.5f, 0.6f, 0, rail);
		script.noseAttachPoint = Make("NoseAttach", 0, 0.6f, 0, rail);
		script.minHeight = Make("MinHeight", 0, 0.6f, 0, rail);
		script.leftJumpAnimation = Clip("grindLeft");
		script.leftBoardAnimation = Clip("boardGrindLeft");
		script.rightJumpAnimation = Clip("grindRight");
		script.rightBoardAnimation = Clip("boardGrindRight");
		script.noseAnimation = Clip("noseGrind");
		script.noseBoardAnimation = Clip("boardNoseGrind");
		// These idle clips are new objects with the player's clip names, not the player's own clip
		// objects.
		script.idleAnim = Clip("idle");
		script.boardIdleAnim = Clip("boardIdle");
		return rail;
	}

	static GameObject Ramp()
	{
		GameObject ramp = Piece("Ramp");
		// Of the pieces, only the ramp gets a BoxCollider; in this engine contacts come from hit
		// commands in any case.
		ramp.AddComponent<BoxCollider>();
		RampScript script = ramp.AddComponent<RampScript>();
		// charName repeats the player's object name given in Player.
		script.charName = "Character";
		script.rampAnim = Clip("ramp");
		script.boardAnim = Clip("boardRamp");
		script.charIdle = Clip("idle");
		script.boardIdle = Clip("boardIdle");
		return ramp;
	}
}
