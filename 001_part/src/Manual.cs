/*
 * Runs the manual trick. The on-screen button queues a manual, and setManualingTrue starts it: it
 * plays the character and board clips, adds one to the score multiplier and turns on vertical
 * balance. setManualingFalse ends it. While manualing, each frame passes the frame's elapsed time
 * to the score, so the score builds with time held. The queued state is read through quedManual
 * and is cleared by starting a manual or by reset.
 */
using UnityEngine;
using System;

[Serializable()]
public class Manual : MonoBehaviour {
	
	public AnimationClip charManualAnimation;
	public AnimationClip boardManualAnimation;
	public bool manualing;
	public GameObject characterObject;
	public GameObject board;
	public bool manualQued = false; 
	public float boardRot;
	public float boardYInc;
	public float boardYOrig;
	public GUISkin playerButtons;
	public Texture2D manualImage;
	
	public virtual void Start () {
		characterObject = GameObject.FindGameObjectWithTag("AnimChar");
		board = GameObject.FindGameObjectWithTag("Board");
	}
	
	public virtual void Update () {
		if (manualing) {
			Score score = (Score) GameObject.FindWithTag("MainScriptController").GetComponent("Score");
			score.AddToScore(Time.deltaTime);
		}
	}
	
	public virtual void setManualingTrue () {
		manualing = true;
		characterObject.GetComponent<Animation>().Play(charManualAnimation.name);
		board.GetComponent<Animation>().Play(boardManualAnimation.name);
		Score score = (Score) GameObject.FindWithTag("MainScriptController").GetComponent("Score");
		score.addMulti(1);
		Balance bal = (Balance) GameObject.FindWithTag("Player").GetComponent("Balance");
		bal.setVBalance(true);
		manualQued = false;//reset queued value
	}
	
	public virtual void OnGUI () {
		GUI.skin = playerButtons;
		playerButtons.button.fontSize = Screen.height / 15;//standard font size
		// GUI.Button runs first, so the button is drawn every frame. A click only queues a manual
		// when none is running, so pressing mid-manual does nothing.
		if (GUI.Button(new Rect(Screen.width / 20, Screen.height - (Screen.height / 5) - (Screen.height / 20), Screen.width/5, Screen.height/5), manualImage) && !manualing)  manualQued = true;//only manual if you are not manual. Case where you hit grind to early
		if (manualQued) {
			playerButtons.customStyles[0].fontSize = Screen.height / 30;
			GUI.Label(new Rect(30, Screen.height/2,150,100), "Manual ready", "manual");
		}
	}
	
	public virtual bool quedManual () {
		return manualQued;
	}
	
	public virtual void setManualingFalse () {
		Balance bal = (Balance) GameObject.FindWithTag("Player").GetComponent("Balance");
		bal.setVBalance(false);
		// Pitch is zeroed on the character's parent and roll on the board, levelling both after
		// the manual clips. Their other angles are kept.
		Vector3 angles = characterObject.transform.parent.eulerAngles;
		angles.x = 0;
		characterObject.transform.parent.eulerAngles = angles;
		angles = board.transform.eulerAngles;
		angles.z = 0;
		board.transform.eulerAngles = angles;
		manualing = false;
	}
	
	/// <summary>
	/// Clears both flags without touching balance or rotation, unlike setManualingFalse.
	/// </summary>
	public virtual void reset () {
		manualQued = false;
		manualing = false;
	}
}
