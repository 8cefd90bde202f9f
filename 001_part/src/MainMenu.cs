using UnityEngine;
using System;

[Serializable()]
public class MainMenu : MonoBehaviour {
	
	public Texture2D[] rollOverImages;//rollOver Images is the array of available cover art, this can key values and frequency desired, it is not random. Use if you have multiple cover arts
	public GUISkin mainMenuSkin;
	public int activeMenuNum;
	public GUIStyle buttonBGStyle;
	public Texture2D buttonBG = null;
	public float buttonBGXRatio;//use ratio for relative scaling but it is optional
	public float buttonBGYRatio;//use ratio for relative scaling but it is optional
	public float buttonXRatio;//use ratio for relative scaling but it is optional
	public float buttonYRatio;//use ratio for relative scaling but it is optional
	public float numButtons;//use to scale and position btton list based on this value
	public string exitWord = "exit";
	public string newGameWord = "newGame";
	public string highScoreWord = "high score: ";
	public string backWord = "back";
	public string playSceneName;
	public float lastUpdate;
	public int activeRollOver;
	public GUIStyle backgroundStyle;
	
	public virtual void Start () {
	}
	
	public virtual void Update () {
	}
	
	/// <summary>
	/// activeMenuNum picks the page: 0 main buttons, 1 options, 2 how to play; any other value
	/// draws nothing.
	/// </summary>
	public virtual void OnGUI () {
		if (activeMenuNum == 0) displayButtons(); 
		else if (activeMenuNum == 1) displayOptionPage();
		else if (activeMenuNum == 2) howToPlay();
		 
	}
	
	public virtual void displayOptionPage () {
	}
	
	public virtual void displayButtons () {
		displayRollOverImages();//display the roll over images
		buttonBGStyle.normal.background = buttonBG;
		// The ratios are divisors, so they must be non-zero; a ratio of 2 gives half the screen
		// width.
		float bgWidth = (Screen.width / buttonBGXRatio);
		float bgHeight = (Screen.height /buttonBGYRatio);
		GUI.Label(new Rect(Screen.width / 2 - bgWidth / 2, Screen.height/2 - bgHeight/2, bgWidth, bgHeight), string.Empty, buttonBGStyle);
		float width = (Screen.width / buttonXRatio);
		float height = (Screen.height / buttonYRatio);
		int xPos = 0;
		float yPosBegin = (Screen.height / 2 - bgHeight/2);
		// The background height is split into numButtons equal slots, and each button is centred
		// vertically in its slot, e.g. a bgHeight of 300 with 3 buttons gives 100 per slot.
		float totButtonSpaces = bgHeight / numButtons;
		float spaceFromTop = totButtonSpaces / 2 - height / 2;
		GUI.skin = mainMenuSkin;
		int i = 0;
		if (GUI.Button(new Rect(xPos, yPosBegin + totButtonSpaces * i + spaceFromTop, width, height),  newGameWord, "mainMenu")) 	newGame();
		i++;
		// Looked up every GUI frame; requires an object tagged DontDestroy carrying highScore,
		// otherwise this throws.
		highScore HighScore = (highScore) GameObject.FindWithTag("DontDestroy").GetComponent("highScore");
		if (GUI.Button(new Rect(xPos, yPosBegin + totButtonSpaces * i + spaceFromTop, width, height), highScoreWord + HighScore.getHighScore(), "mainMenu")) 	this.highScore();
		i++;
		if (GUI.Button(new Rect(xPos, yPosBegin + totButtonSpaces * i + spaceFromTop, width, height), exitWord , "mainMenu")) 	exit();
		i++;
	}
	
	public virtual void loadGame () {
		Application.LoadLevel(playSceneName);
	}
	
	public virtual void highScore () {
	}
	
	public virtual void displayBackButton () {
		GUI.skin = mainMenuSkin;
		int xPos = 0;
		int yPos = 0;
		int xRatio = 5;
		int yRatio = 10;
		int width = (Screen.width / xRatio);
		// Height is taken from Screen.width, so the back button keeps a fixed 2:1 width-to-height
		// shape.
		int height = (Screen.width / yRatio);
		if (GUI.Button(new Rect(xPos, yPos, width, height), backWord, "mainMenu")) 	setMainMenuActive();
	}
	
	public virtual void setMainMenuActive () {
		activeMenuNum = 0;
		((options) gameObject.GetComponent("options")).enabled = false;
	}
	
	/// <summary>
	/// Re-enables the persistent tutorial overlay before the scene load so it draws in the tutorial
	/// scene.
	/// </summary>
	public virtual void howToPlay () {
		LoadScript load = (LoadScript) GameObject.FindWithTag("DontDestroy").GetComponent("LoadScript");
		load.enabled = true;
		Application.LoadLevel("tutorial");
		
	}
	
	/// <summary>
	/// Same as howToPlay but loads playSceneName, so each new game starts with the tutorial overlay
	/// showing.
	/// </summary>
	public virtual void newGame () {
		LoadScript load = (LoadScript) GameObject.FindWithTag("DontDestroy").GetComponent("LoadScript");
		load.enabled = true;
		Application.LoadLevel(playSceneName); 
	}
	 
	public virtual void exit () {
		Application.Quit();
	}
	
	public virtual void setOptionsActive () {
		options opt = (options) gameObject.GetComponent("options");
		opt.enabled = true;
		activeMenuNum = 1;
	}
	
	//images Array has no meaning this is matched to list of images in array by number.
	public virtual void displayRollOverImages () {
		float swapTime = 2f;
		// Advances the cover art once every 2 seconds of game time; because Time.time stops while
		// timeScale is 0, the rotation pauses too.
		if (!(Time.time - lastUpdate < swapTime)) {
			activeRollOver++; //number of images index to add
			if (activeRollOver >= rollOverImages.Length) activeRollOver = 0;//reset to beginng of image display list if revealled all images
			lastUpdate = Time.time; 
		}
		// An empty rollOverImages array throws here, since index 0 does not exist.
		backgroundStyle.normal.background = rollOverImages[activeRollOver];
		GUI.Label(new Rect(0, 0, Screen.width, Screen.height), string.Empty, backgroundStyle);
	}
}
