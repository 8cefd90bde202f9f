/*
 * When an object named charName hits the ramp, this plays the ramp clips on the tagged character
 * and board and ends any running manual through the main controller's Manual component. When a
 * collider leaves, both objects go back to idle clips unless the character is jumping, so a later
 * aerial clip is not overridden.
 */
using UnityEngine;
using System;

[Serializable()]
public class RampScript : MonoBehaviour {
	public int speed = 5;
	public bool moveUpRampBool = false;
	public GameObject character = null;
	public float charYNorm = 0;
	public GameObject board;
	public AnimationClip boardAnim;
	public AnimationClip rampAnim;
	public GameObject characterAnimObj = null;
	public AnimationClip boardIdle;
	public AnimationClip charIdle;
	public string charName = "CenterBoard";
	
	/// <summary>
	/// These lookups must be done before any collision, since animChar and OnCollisionExit play
	/// clips on these objects.
	/// </summary>
	public virtual void Start () {
		characterAnimObj = GameObject.FindGameObjectWithTag("AnimChar");
		board = GameObject.FindGameObjectWithTag("Board");
	}
	
	public virtual void Update () {
		if (moveUpRampBool) {
		}
	}
	
	public virtual void OnCollisionEnter (Collision theCollision) {
		if (theCollision.gameObject.name == charName) {
			character = theCollision.gameObject;
			animChar(theCollision.gameObject);
			Manual manual = (Manual) GameObject.FindWithTag("MainScriptController").GetComponent("Manual");
			manual.setManualingFalse();
		}
	}
	
	public virtual void OnCollisionExit (Collision theCollision) {
		// No name check happens here, so any collider leaving the ramp is expected to carry a
		// CharacterMovement component.
		CharacterMovement cm = (CharacterMovement) theCollision.gameObject.GetComponent("CharacterMovement");
		if (!cm.getIsJumping()) {//only do this if not jumping, becuase if jumping then a subsequent script is trying to apply aerial animation
			characterAnimObj.GetComponent<Animation>().Play(charIdle.name);
			board.GetComponent<Animation>().Play(boardIdle.name);
		}
	}
	
	public virtual void animChar (GameObject characterObject) {
		// Both clips start together so the character and board stay in step.
		characterAnimObj.GetComponent<Animation>().Play(rampAnim.name);
		board.GetComponent<Animation>().Play(boardAnim.name);
	}
}
