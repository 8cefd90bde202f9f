using UnityEngine;

[System.Serializable]
public class Grind : MonoBehaviour {
	//start and check for grinding
	public bool grindPressed = false;
	public bool grindEnabled = true;
	public bool testVar;
	
	public Texture2D grindImage;
	
	public GUISkin playerButtons;
	
	public void OnGUI() {
		GUI.skin = playerButtons;
		playerButtons.button.fontSize = Screen.height / 15;
		
		int boxX = Screen.width/20;
		int boxY = Screen.height - Screen.height/5*2-Screen.height/20;
		int boxWidth = Screen.width/5;
		int boxHeight = Screen.height/5;

		if (GUI.Button(new Rect(boxX, boxY, boxWidth, boxHeight), grindImage)) {
		}
		
		//use separate script to handle down button mechanics
		buttonDown script = (buttonDown)gameObject.GetComponent("buttonDown");
		// Hold state comes from buttonDown because GUI.Button only reports a click, not a held
		// press.
		testVar = script.getButtonDown(boxX, boxY, boxWidth, boxHeight);

		if (testVar == true) {
			// Holding grind unpauses the game if time was stopped.
			if (Time.timeScale == 0) {
				Time.timeScale = 1;
			}

			setGrindPressed(true);			
		} else {
			setGrindPressed(false);
		}
	}
	
	//set methods for grinding
	public void setGrindPressed(bool newGrindPressed) {
		
		// A press is ignored while grinding is disabled; a release is always accepted.
		if (newGrindPressed == true) {
			if (grindEnabled == false) {
				grindPressed = false;
			} else {
				grindPressed = newGrindPressed;
			}
		} else {
			grindPressed = newGrindPressed;
		}
	}
	
	//get methods for grinding
	//true or false depending on the current state of grindPressed
	//which is set in OnGUI no matter the device platform PC or iPhone
	public bool getGrindPressed () {
		return grindPressed;
	}
	
	public bool getGrindEnabled () {
		return grindEnabled;
	}
	
	public void setGrindEnabled(bool newGrindEnabled) {
		grindEnabled = newGrindEnabled;
	}
	
	public void Start () {
		
	}
	
	public void Update () {

	}
}
