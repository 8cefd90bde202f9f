using UnityEngine;

public class scoreKeeper : MonoBehaviour {

	/*
	 * Crusin' To Empty Score Keeper
	 * @description - Keeps track of score
	 * */

	private float scoreAmount = 0.0f;
	private float scoreMultiplier = 0.0f;
	public GUISkin scoreGUISkin;
	private float nextUnlock = 1000.0f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	void OnGUI () {
		GUI.skin = scoreGUISkin;	
		GUI.Label(new Rect(10, 10, 150, 100), "Score: " + scoreAmount, "main");
		GUI.Label(new Rect(10, 50, 150, 100), "Multiply: " + scoreMultiplier +"x", "main");
	}
	
	public void AddToScore(float amount) {
		// The multiplier starts at 0, so points add nothing until addMulti or setMulti raises it.
		scoreAmount += amount*scoreMultiplier;
		// Each unlock raises the threshold by the first one's 1000 points.
		if (scoreAmount >= nextUnlock) {
			nextUnlock += 1000.0f;
			unlockNextItem();
		}
	}

	public void addMulti(float amount) {
		scoreMultiplier += amount;
	}

	public void setMulti(float amount) {
		scoreMultiplier = amount;
	}

	void unlockNextItem() {
		Debug.Log ("Item Unlocked");
	}

	public void setScore(float amount) {
		scoreAmount = amount;
	}

	/// <summary>
	/// The multiplier goes back to 0 as well, so it has to be set again before any score counts.
	/// </summary>
	public void reset() {
		scoreAmount = 0;
		scoreMultiplier = 0;
	}
	
	public float getScore() {
		return scoreAmount;
	}
}
