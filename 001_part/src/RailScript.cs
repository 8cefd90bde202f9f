using UnityEngine;
using System;

[Serializable()]
public class RailScript : MonoBehaviour {
	
	public Vector3 activeAngle;
	public GameObject characterObject;
	public GameObject board;
	public AnimationClip leftJumpAnimation;
	public AnimationClip leftBoardAnimation;
	public GameObject leftAttachPoint;
	public AnimationClip rightJumpAnimation;
	public AnimationClip rightBoardAnimation;
	public GameObject rightAttachPoint;
	public AnimationClip noseAnimation;
	public AnimationClip noseBoardAnimation;
	public GameObject noseAttachPoint;
	public AnimationClip idleAnim;
	public AnimationClip boardIdleAnim;
	public string charName = "Character";
	public GameObject minHeight;
	public float reboundAmount = 0.2f;
	public bool grindActive = false;
	
	public virtual void Start () {
		characterObject = GameObject.FindGameObjectWithTag("AnimChar");
		board = GameObject.FindGameObjectWithTag("Board");
	}
	
	/// <summary>
	/// Grinding ends as soon as the grind button is released or the character reports jumping.
	/// </summary>
	public virtual void Update () {
		GameObject mainController = GameObject.FindWithTag("MainScriptController");//need this becuase not in prefab
		Grind grind = (Grind) mainController.GetComponent("Grind");//need this
		CharacterMovement cm = (CharacterMovement) characterObject.transform.parent.gameObject.GetComponent("CharacterMovement");
		if (!grind.getGrindPressed()) grindActive = false;//if grind button no longer pressed we are not railing
		else if(cm.getJumping()) grindActive = false;//we left the board
		// While grinding, the character's height is held at the minHeight marker each frame so it
		// stays on the rail.
		if (grindActive) {
			Vector3 position = characterObject.transform.position;
			position.y = minHeight.transform.position.y;
			characterObject.transform.position = position;
		}
	}
	
	public virtual void OnCollisionEnter (Collision theCollision) {
		// Only a character collision counts, and only when no grind is already active.
		if (theCollision.gameObject.name == charName && !grindActive) {//impact character, not rail end and grindPressed
			bool grindPressed = false; //pressed grind to start rail
			GameObject mainController = GameObject.FindWithTag("MainScriptController");//need this becuase not in prefab
			Grind grind = (Grind) mainController.GetComponent("Grind");
			// Grind is enabled before the pressed state is read, so the button counts for this
			// contact.
			grind.setGrindEnabled(true);//enable rail
			grindPressed = grind.getGrindPressed();//start rail if it was pressed
			if (grindPressed) {//only if grind was pressed
				// Lenient height check: the character only needs to reach two thirds of
				// minHeight's y, e.g. 1.0 when minHeight is at 1.5.
				if (characterObject.transform.position.y >= (minHeight.transform.position.y/1.5f)) {//bug when character hit the rail regquired overhaul so just try and make it easier to grasp
					grindActive = true;//railing until grind is released or we jump
					Balance bal = (Balance) GameObject.FindWithTag("Player").GetComponent("Balance");//need to balance
					bal.setHBalance(true);
					Manual manual = (Manual) mainController.GetComponent("Manual");
					manual.setManualingFalse();//if manualing on rail stop it
					CharacterMovement charM = (CharacterMovement) theCollision.gameObject.GetComponent("CharacterMovement");
					charM.setRailing(true);//no longer jumping
					Score score = (Score) mainController.GetComponent("Score");
					score.addMulti(1);//add point for grind
					// A character at a greater x than the rail counts as hitting the left end and
					// snaps to the left attach point; otherwise it uses the right one.
					if (theCollision.gameObject.transform.position.x > transform.position.x) {//hit left end
						Vector3 angles = theCollision.gameObject.transform.eulerAngles;
						angles.y = 0;
						theCollision.gameObject.transform.eulerAngles = angles;
						Vector3 position = theCollision.gameObject.transform.position;
						position.y = leftAttachPoint.transform.position.y;
						position.x = leftAttachPoint.transform.position.x;
						theCollision.gameObject.transform.position = position;
						leftAnim();
					}
					else {//hit from right
						Vector3 angles = theCollision.gameObject.transform.eulerAngles;
						angles.y = 0;
						theCollision.gameObject.transform.eulerAngles = angles;
						Vector3 position = theCollision.gameObject.transform.position;
						position.y = rightAttachPoint.transform.position.y;
						position.x = rightAttachPoint.transform.position.x;
						theCollision.gameObject.transform.position = position;
						rightAnim();
					}
					// Returning here skips the failed-grind rebound below.
					return;
				}
			}
			//if no grind or not close enough
			grind.setGrindEnabled(false);//rail disable
			grindPressed = false;//was not in time pressed
			// A new Rebound component is added on every failed contact, with twice reboundAmount
			// (0.4 by default).
			Rebound reb = gameObject.AddComponent<Rebound>();
			reb.setReboundAmount(2* reboundAmount);
		}
	}
	
	/// <summary>
	/// Each frame of contact while grind is held adds 5 points per second; releasing grind mid-rail
	/// levels rotations and adds a negative rebound of three times reboundAmount.
	/// </summary>
	public virtual void OnCollisionStay (Collision theCollision) {
		GameObject mainController = GameObject.FindWithTag("MainScriptController");//need this becuase not in prefab
		Grind grind = (Grind) mainController.GetComponent("Grind");
		if (grind.getGrindPressed()) {//we are grinding
			if (theCollision.gameObject.name == charName) {//and impact character
				Score score = (Score) GameObject.FindWithTag("MainScriptController").GetComponent("Score");
				score.AddToScore(Time.deltaTime * 5);//give score for time on rail
				Balance bal = (Balance) GameObject.FindWithTag("Player").GetComponent("Balance");
				bal.setHBalance(true);
			}
		}
		else if (grindActive) {//grind released mid-rail
			grindActive = false;
			Balance bal = (Balance) GameObject.FindWithTag("Player").GetComponent("Balance");
			bal.setHBalance(false);//level out vertically
			Rebound reb = gameObject.AddComponent<Rebound>();
			reb.setReboundAmount(-3 * reboundAmount);
			Vector3 angles = theCollision.gameObject.transform.eulerAngles;
			angles.z = 0;
			theCollision.gameObject.transform.eulerAngles = angles;
			angles = characterObject.transform.eulerAngles;
			angles.z = 0;
			characterObject.transform.eulerAngles = angles;
		}
	}
	
	public virtual void OnCollisionExit (Collision theCollision) {
		bailCentral bail = (bailCentral) GameObject.FindGameObjectWithTag("MainScriptController").GetComponent("bailCentral");
		// Skipped during a bail so the idle animation and state resets do not override the bail.
		if (!bail.isBailing) {
			idle();//wait for character to return to neutral position before changing
			CharacterMovement charM = (CharacterMovement) theCollision.gameObject.GetComponent("CharacterMovement");
			charM.setRailing(false);//allow jumping
			Balance bal = (Balance) GameObject.FindWithTag("Player").GetComponent("Balance");
			bal.setHBalance(false);//balance equal
			GameObject mainController = GameObject.FindWithTag("MainScriptController");//need this becuase not in prefab
			Grind grind = (Grind) mainController.GetComponent("Grind");
			grind.setGrindEnabled(false);//disable grind button
			// Clearing pressed here means the player must press grind again for the next rail.
			grind.setGrindPressed(false);//set grind to pressed to exited
			Vector3 angles = theCollision.gameObject.transform.eulerAngles;
			angles.z = 0;
			theCollision.gameObject.transform.eulerAngles = angles;
		}
	}
	
	public virtual void leftAnim () {
		Vector3 position = characterObject.transform.position;
		position.x = leftAttachPoint.transform.position.x;
		characterObject.transform.position = position;
		characterObject.GetComponent<Animation>().Play(leftJumpAnimation.name);
		board.GetComponent<Animation>().Play(leftBoardAnimation.name);
	}
	
	//When coee exits a rail or ramp
	public virtual void idle () {
		characterObject.GetComponent<Animation>().Play(idleAnim.name);
		board.GetComponent<Animation>().Play(boardIdleAnim.name);
	}
	
	public virtual void rightAnim () {
		Vector3 position = characterObject.transform.position;
		position.x = rightAttachPoint.transform.position.x;
		characterObject.transform.position = position;
		characterObject.GetComponent<Animation>().Play(rightJumpAnimation.name);
		board.GetComponent<Animation>().Play(rightBoardAnimation.name);
	}
	
	public virtual void noseAnim () {
		Vector3 position = characterObject.transform.position;
		position.x = noseAttachPoint.transform.position.x;
		characterObject.transform.position = position;
		characterObject.GetComponent<Animation>().Play(noseAnimation.name);
		board.GetComponent<Animation>().Play(noseBoardAnimation.name);
	}
}
