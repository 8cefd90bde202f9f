/*
 * Builds the tutorial scene on the same PlayObjects setup as the game, then lays lesson steps
 * along the moving track. Each step is an object parented to the Base at a growing z. It holds one
 * step component that points back at the MainTutorial object and at the player or the scripts
 * object. The trick components are disabled, so they receive Awake but not Start or Update until
 * enabled.
 */
using UnityEngine;

public static partial class Scenes
{
	// Scene "tutorial": the game scene's player and scripts, the tricks off until their steps, and the steps
	// along the track.
	static void Tutorial()
	{
		GameObject player, track;
		GameObject scripts = PlayObjects(out player, out track);
		scripts.GetComponent<Grind>().enabled = false;
		scripts.GetComponent<Manual>().enabled = false;
		scripts.GetComponent<FlipTrick>().enabled = false;
		// Spawned pieces go under a new Pieces child of the Base instead of the Base itself.
		scripts.GetComponent<RandomObjects>().parentObject = Make("Pieces", parent: track);

		GameObject instruction = Make("Instruction");
		mainTutorial guide = Make("MainTutorial").AddComponent<mainTutorial>();
		guide.instruction = instruction.AddComponent<UnityEngine.UI.Text>();
		guide.mainScriptObject = scripts;
		// This rail is not passed to Engine.Prefab, so, unlike the prefab rails, it is a live
		// scene object; it is moved onto the Base at world (2, 0, 20).
		GameObject rail = Rail();
		rail.name = "TutorialRail";
		rail.transform.parent = track.transform;
		rail.transform.position = new Vector3(2, 0, 20);

		// Steps sit 10 apart along the Base in increasing z, from 10 up to the end step at 80.
		tiltToMove tilt = Step("TiltToMoveStep", 10, track).AddComponent<tiltToMove>();
		tilt.mainTutorialObject = guide.gameObject;
		tilt.character = player;
		// RailMarker shares the tutorial rail's x of 2 and sits ten units before it in z.
		tilt.desiredPosition = Make("RailMarker", 2, 0, 10, track);
		holdGrind hold = Step("HoldGrindStep", 20, track).AddComponent<holdGrind>();
		hold.mainTutorialObject = guide.gameObject;
		hold.character = player;
		hold.mainScriptHolder = scripts;
		pressJump jump = Step("PressJumpStep", 30, track).AddComponent<pressJump>();
		jump.mainTutorialObject = guide.gameObject;
		jump.character = player;
		TapManual manual = Step("TapManualStep", 40, track).AddComponent<TapManual>();
		manual.mainTutorialObject = guide.gameObject;
		manual.mainScriptHolder = scripts;
		TutorialFlipTrick flip = Step("FlipTrickStep", 50, track).AddComponent<TutorialFlipTrick>();
		flip.mainTutorialObject = guide.gameObject;
		flip.mainScriptHolder = scripts;
		ManualBalance pitch = Step("ManualBalanceStep", 60, track).AddComponent<ManualBalance>();
		pitch.mainTutorialObject = guide.gameObject;
		// ManualBalance and TiltToBalance get the player as mainScriptHolder, where the other
		// steps get the scripts object.
		pitch.mainScriptHolder = player;
		pitch.character = player;
		// Both balance steps reuse the HPivot and model that Balance already holds, so Player must
		// have run first, which PlayObjects guarantees.
		pitch.hPivot = player.GetComponent<Balance>().hPivot;
		pitch.startPos = Make("ManualStart");
		TiltToBalance roll = Step("TiltToBalanceStep", 70, track).AddComponent<TiltToBalance>();
		roll.mainTutorialObject = guide.gameObject;
		roll.character = player.GetComponent<Balance>().carl;
		roll.hPivot = pitch.hPivot;
		roll.mainScriptHolder = player;
		Step("EndStep", 80, track).AddComponent<EndTutorial>().mainTutorialObject = guide.gameObject;
		Make("SkySection", 0, 10, 90);
		Make("SkyDestroyer", 0, 10, 100).AddComponent<tutorialDestroy>();

		tutorial lesson = Make("Lesson").AddComponent<tutorial>();
		lesson.charObject = player;
		// The goals sit 2 on either side of zero.
		lesson.rightGoal = 2;
		lesson.leftGoal = -2;
		lesson.theSkin = Skin("stepPassed", "headingInstruction", "leftMove", "rightMove");
		lesson.tiltPic = Blank("tiltDevice");
	}

	static GameObject Step(string name, float z, GameObject track)
	{
		return Make(name, 0, 0, z, track);
	}
}
