using UnityEngine;
using System;
using System.Runtime;

[System.Serializable]

public class Score : MonoBehaviour {

	/// <summary>
	/// Running points total. It only changes through AddToScore, setScore and reset.
	/// </summary>
	public float scoreAmount;
	public float scoreMultiplier;
	public float nextUnlock;
	public GUISkin scoreGUISkin; 
	// Use this for initialization
	public Score () {
		// Points threshold that triggers unlockNextItem.
		nextUnlock = 1000f;
	}
	

	public  void Start () {
	
	}
	

	public  void Update () {
	
	}
	/// <summary>
	/// The three labels stack down the screen in rows of a fourteenth of the screen height, with
	/// 10-pixel gaps. A ComboAchievement must sit on the same object.
	/// </summary>
	public  void OnGUI(){//the score display stuff
		GUI.skin = scoreGUISkin;
		int w = Screen.width/4;
		int h = Screen.height /14;
		//score labels
		GUI.Label(new Rect(10,10, w,h),"Score: " + scoreAmount.ToString("F2"),"mainScore");

		//multiplier labels
		GUI.Label(new Rect(10,20+h, w,h),"Multiplier: " + scoreMultiplier +"x","multiplier");
		//combo labels
		ComboAchievement combo = (ComboAchievement)GetComponent("ComboAchievement");
		GUI.Label(new Rect(10,30+h*2, w,h),"Combo Length: " + combo.getLength() + "s","combo");

	}
	public void AddToScore(float amount){//add a certian amount of points to current score
		// Points are scaled by the current multiplier, so at multiplier 0 nothing is added. For
		// example, 50 points at 2x adds 100.
		this.scoreAmount += amount * scoreMultiplier;
		// Each unlock raises the threshold by the first one's 1000 points.
		if(this.scoreAmount >= this.nextUnlock){
			this.nextUnlock += 1000f;
			unlockNextItem();
		}
	}
	public void addMulti(float amount){//add how much of a boost a multi is on your score
		this.scoreMultiplier += amount;
		ComboAchievement combo = (ComboAchievement)GetComponent("ComboAchievement");
		// Reaching exactly 1 starts a combo, which only happens when stepping up from 0 by 1.
		if(this.scoreMultiplier == 1){
			combo.startCombo();
		}
		combo.checkComboGoal();
	}
	public float getMulti(){//see how big of a boost multi's are giving you score wise
		return this.scoreMultiplier;
	}
	public void setMulti(float amount){//set the score multi to whatever you like
		this.scoreMultiplier = amount;
		ComboAchievement combo = (ComboAchievement)GetComponent("ComboAchievement");
		// 0 ends the combo as grounded and 1 starts a new one. Any other value only re-checks the
		// combo goal.
		if(amount == 0){
			combo.grounded();
		}else  if(amount == 1){
			combo.startCombo();
		}
		combo.checkComboGoal();
	}
	public void unlockNextItem(){//only logs the unlock

		Debug.Log("Item Unlocked");

	}
	public void setScore(float amount){//sets the score amount to a certian number of points
		this.scoreAmount = amount;
	}
	/// <summary>
	/// Clearing the multiplier to 0 bypasses setMulti, so ComboAchievement is not told about it.
	/// </summary>
	public void reset(){//resets your score and score multi back to 0
		this.scoreAmount = 0;
		this.scoreMultiplier = 0;
	}
	public float getScore(){//returns your current score
		return this.scoreAmount;
	}
}
