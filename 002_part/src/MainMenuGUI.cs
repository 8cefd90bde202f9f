/*
 * Draws the main menu with Unity's immediate-mode GUI and switches between pages by changing
 * activeMenuNum. OnGUI reads that number on every GUI pass and draws the matching page. The main
 * page draws a cycling background image behind four stacked buttons. The "how to play" and
 * "options" buttons enable the tutorialGUI or optionsGUI component on the same GameObject. Those
 * components draw their own page and call displayBackButton, which disables both again and returns
 * to the main page.
 */
using UnityEngine;

public class MainMenuGUI : MonoBehaviour {

	/*
	 * Crusin' To Empty Main Menu GUI Functionality
	 * @description - GUI interface for displaying main menu. Can switch to options menu or 
	 * how to play screens. *
	 * */

	public Texture2D[] rollOverImages;
	public GUISkin mainMenuSkin;
	/// <summary>
	/// Holds an activeMenu value as an int. Any value outside 0 to 2 makes OnGUI draw nothing.
	/// </summary>
	public int activeMenuNum = 0;
	public GUIStyle buttonBGStyle;
	public Texture2D buttonBG;
	/// <summary>
	/// The four ratios divide the screen size. For example, a buttonBGXRatio of 2 on a 1920-wide
	/// screen gives a 960-wide panel.
	/// </summary>
	public float buttonBGXRatio;
	public float buttonBGYRatio;
	public float buttonXRatio;
	public float buttonYRatio;
	/// <summary>
	/// Splits the panel height into equal rows, but four buttons are drawn whatever this is.
	/// </summary>
	public float numButtons;
	public string playSceneName;
	
	/// <summary>
	/// Time.time of the last image change. It starts at 0, so the first change comes once two
	/// seconds of game time have passed.
	/// </summary>
	private float lastUpdate;
	private int activeRollOver;
	public GUIStyle backgroundStyle;
	

	enum activeMenu {
		mainMenuPage,
		optionPage,
		tutorialPage
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnGUI () {
		switch (activeMenuNum) {
		case (int)activeMenu.mainMenuPage:
			displayButtons();
			break;
		case (int)activeMenu.optionPage:
			displayOptionPage ();
			break;
		// Runs on every GUI pass while this page is active. It keeps tutorialGUI enabled and
		// leaves the page unchanged.
		case (int)activeMenu.tutorialPage:
			howToPlay();
			break;
		}
	}

	void displayOptionPage () {
		Debug.Log ("OptionPage");
	}

	void displayButtons() {
		displayRollOverImages();
		buttonBGStyle.normal.background = buttonBG;

		float buttonBGWidth = Screen.width/buttonBGXRatio;
		float buttonBGHeight = Screen.height/buttonBGYRatio;
		GUI.Label(new Rect(Screen.width/2 - buttonBGWidth/2, Screen.height/2 - buttonBGHeight/2, 
		                   buttonBGWidth, buttonBGHeight), string.Empty, buttonBGStyle);

		float buttonWidth = Screen.width/buttonXRatio;
		float buttonHeight = Screen.height/buttonYRatio;
		float buttonLeftX = Screen.width/2 - buttonWidth/2;
		// The buttons start at the panel's top edge, not the button's own centre.
		float buttonTopY = Screen.height/2 - buttonBGHeight/2;
		// For example, a panel 400 tall with numButtons 4 gives rows 100 tall. With buttonHeight
		// 60, the offset is 20, which centres each button in its row.
		float menuButtonSpacerThing = buttonBGHeight/numButtons;
		float buttonStartOffset = menuButtonSpacerThing/2 - buttonHeight/2;
		
		GUI.skin = mainMenuSkin;

		if (GUI.Button(new Rect(buttonLeftX, 
		                        buttonTopY + menuButtonSpacerThing*0 + buttonStartOffset, 
		                        buttonWidth, buttonHeight), "new game", "mainMenu")) {
			newGame();
		}
		if (GUI.Button(new Rect(buttonLeftX, 
		                        buttonTopY + menuButtonSpacerThing*1 + buttonStartOffset, 
		                        buttonWidth, buttonHeight), "how to play", "mainMenu")) {
			howToPlay();
		}
		if (GUI.Button(new Rect(buttonLeftX, 
		                        buttonTopY + menuButtonSpacerThing*2 + buttonStartOffset, 
		                        buttonWidth, buttonHeight), "options", "mainMenu")) {
			setOptionsActive();
		}
		if (GUI.Button(new Rect(buttonLeftX, 
		                        buttonTopY + menuButtonSpacerThing*3 + buttonStartOffset, 
		                        buttonWidth, buttonHeight), "exit", "mainMenu")) {
			exit();
		}	


	}

	/// <summary>
	/// Public because optionsGUI and tutorialGUI call it from their own OnGUI.
	/// </summary>
	public void displayBackButton () {

		GUI.skin = mainMenuSkin;

		
		int buttonLeftX = 0;
		int buttonTopY = 0;
		int buttonWidthRatio = 5;
		int buttonHeightRatio = 10;
		
		int buttonWidth = Screen.width/buttonWidthRatio;
		// For example, on a 1920-wide screen the button is 384 by 192.
		int buttonHeight = Screen.width/buttonHeightRatio; //both ratios are width now to keep square
		
		if (GUI.Button (new Rect(buttonLeftX, buttonTopY, buttonWidth, buttonHeight), "back", "mainMenu")) {
			setMainMenuActive();
		}
	}
	
	void setMainMenuActive () {
		activeMenuNum = (int)activeMenu.mainMenuPage;
		// Turns both page components off so their OnGUI stops drawing over the menu.
		GetComponent<optionsGUI> ().enabled = false;
		GetComponent<tutorialGUI> ().enabled = false;
	}
	
	void howToPlay () {
		tutorialGUI tutorialScript = GetComponent<tutorialGUI> ();
		tutorialScript.enabled = true;
		activeMenuNum = (int)activeMenu.tutorialPage;
	}
	
	void newGame(){
		// Needs a GameObject tagged DontDestroy that carries a LoadScript component.
		LoadScript load = (LoadScript) GameObject.FindWithTag("DontDestroy").GetComponent("LoadScript");
		load.enabled = true;
		Application.LoadLevel(playSceneName);
	}
	
	void exit(){
		Application.Quit();
	}
	
	void setOptionsActive(){
		optionsGUI optionsScript = GetComponent<optionsGUI> ();
		optionsScript.enabled = true;
		activeMenuNum = (int)activeMenu.optionPage;
	}

	void displayRollOverImages () {
		float rollOverRate = 2.0f;

		// Advances the image index every two seconds and wraps it to 0 after the last one.
		// rollOverImages must hold at least one image.
		if (Time.time - lastUpdate >= rollOverRate) {

			
			activeRollOver ++;
			
			if (activeRollOver >= rollOverImages.Length) {
				activeRollOver = 0;
			}
			lastUpdate = Time.time;
		}
		
		backgroundStyle.normal.background = rollOverImages[activeRollOver];
		GUI.Label(new Rect(0, 0, Screen.width, Screen.height), string.Empty, backgroundStyle);
		
		

	}

}
