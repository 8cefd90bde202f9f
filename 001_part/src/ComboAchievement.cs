using UnityEngine;

/*This script does a few things:
	Keep track of the lengths of combos
	Keep track of what the user needs to unlock an achievement
	Keep track of what the time and multi is
	
	It also handles the cross reference between length of combo and multi
	needed for an achievement*/
	
[System.Serializable]
public class ComboAchievement : MonoBehaviour {

	//how long the combo is running	
	public float comboLength;
	public bool comboActive;
	public float [] comboAchievementArr;
	public int [] comboAchievementMultiArr;
	public int nextComboAchievementNum;
	public float [] multiAchievementArr;
	public int nextMultiAchievementNum;

 	public GUISkin scoreGUISkin;

	public bool displayAds = false;
	public Texture2D origTex;

	public float lastUpdate = 0.0f;
	public float adUpdate = 0.0f;

	public float interval = 1.0f;

	public GameObject[] boards;

	public Texture2D comboTex;
	public Texture2D multiTex;
	
	public void Start () {
		load();
	}
	
	public void Update () {
		//is the combo active (comboActive)
		//which is set when the ollie happens
		//will increment comboLength which is
		//how long the combo is running
		if (comboActive == true && Time.time - lastUpdate >= interval) {
			comboLength = comboLength + interval;
			lastUpdate = Time.time;
			checkComboGoal();
			checkMultiAchievement();
		}
		
		// Achievement boards revert to origTex two seconds after the last goal shown.
		if (displayAds == true && Time.time - adUpdate >= 2) {
			for (int i = 0; i < boards.Length; i++) {
				boards[i].GetComponent<Renderer>().material.mainTexture = origTex;				
			}
			
			displayAds = false;
		}
	
	}
	
	//check combo length against comboAchievementArr
	//when found, check goal found against comboAchievementMultiArr
	//and set nextAchievementNum
	public void checkComboGoal() {
 		if (nextComboAchievementNum < comboAchievementArr.Length) {
				if (comboLength >= comboAchievementArr[nextComboAchievementNum]) {
					// A combo goal needs both its length and its paired multiplier from
					// comboAchievementMultiArr; the two arrays must be the same length.
					if (checkMultiGoal(comboAchievementMultiArr[nextComboAchievementNum]) == true) {
					nextComboAchievementNum++;
					adUpdate = Time.time;
					displayGoal(true);
					// Progress is saved right away so an unlocked goal survives quitting.
					save();
				}				
			}
		}
	}
	
	public void displayGoal(bool combo) {
		
		//display that an achievement was met and tell players what to do for the next one
		Texture2D goalTex;
		
		if (combo == true) {
			goalTex = comboTex;
		} else {
			goalTex = multiTex;
		}
		
		for (int i = 0; i < boards.Length; i++) {
			boards[i].GetComponent<Renderer>().material.mainTexture = goalTex;				
		}
		
		displayAds = true;
	}
	
	public void checkMultiAchievement() {
		//check if multi is matched with length of combo
		if (nextMultiAchievementNum < multiAchievementArr.Length) {
			// Multiplier goals are stored as floats and truncated to int for the check.
			if (checkMultiGoal((int)multiAchievementArr[nextMultiAchievementNum]) == true) {
				nextMultiAchievementNum++;
				adUpdate = Time.time;				
				//display that an achievement was met and tell players what to do for the next one
				displayGoal(false);
				save();
			} 
		}
	}
	
	public bool checkMultiGoal(int multiGoal) {
		Score script = (Score)GetComponent("Score");
		if (script.getMulti() >= multiGoal) {
			return true;
		} else {
			return false;
		}
	}
	
	public void grounded() {
		comboLength = 0;
		comboActive = false;
	}
	
	public float getLength () {
		return comboLength;
	}
	
	public void startCombo() {
		comboActive = true;
		lastUpdate = Time.time;
	}
	
	public void OnGUI() {
		//display it somewhere on the HUD
		GUI.skin = scoreGUISkin;
		
		int boxWidth = Screen.width/4;
		int boxHeight = Screen.height/14;
		
		// The boxes are right-aligned.
		int yPos = 20 + boxHeight;
		int xPos = Screen.width-boxWidth ;
		
		//set achievement text size
		scoreGUISkin.customStyles[3].fontSize = Mathf.Min((Screen.height/25), (Screen.width/5));
	
		string multiGoalText = "Done";
		
		if (nextMultiAchievementNum < multiAchievementArr.Length) {
			multiGoalText = multiAchievementArr[nextMultiAchievementNum].ToString();
		}
		
		//add multiplier bar
		GUI.Label(new Rect(xPos,yPos,boxWidth,boxHeight), "Multiplier Goal: " + multiGoalText, "multiplier");

		yPos = 30 + boxHeight*2;
		
		//set achievement text size
		scoreGUISkin.customStyles[2].fontSize = Mathf.Min((Screen.height/25), (Screen.width/5));
		
		string comboGoalText = "Combo Goal: Done";
		
		if (nextComboAchievementNum < comboAchievementArr.Length) {
				comboGoalText = "Combo Goal: " + comboAchievementArr[nextComboAchievementNum].ToString() + "s " + comboAchievementMultiArr[nextComboAchievementNum].ToString() + "x";
		}
		
		GUI.Label(new Rect(xPos,yPos,boxWidth,boxHeight), comboGoalText, "combo");
	}
	
	public void save() {
		PlayerPrefs.SetInt("nextComboAchievementNum", nextComboAchievementNum);
		PlayerPrefs.SetInt("nextMultiAchievementNum", nextMultiAchievementNum);
	}
	
	public void load() {
		// Missing keys read as 0, so a first run starts at the first goal.
		nextComboAchievementNum = PlayerPrefs.GetInt("nextComboAchievementNum");
		nextMultiAchievementNum = PlayerPrefs.GetInt("nextMultiAchievementNum");
 	}
 
	/// <summary>
	/// Clears the goals reached and saves that.
	/// </summary>
	public void resetSave() {
		nextComboAchievementNum = 0;
		nextMultiAchievementNum = 0;
		save();
	}
}
