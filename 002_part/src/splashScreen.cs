/*
 * Shows a full-screen background with a centred company logo, then a game logo, then hands over to
 * the main menu. Update times each phase against startTime and resets that time when it switches
 * phases. After the game phase it enables MainMenuGUI on the same object and removes this
 * component. OnGUI draws the logo that matches the current flag.
 */
using UnityEngine;

public class splashScreen : MonoBehaviour {

	/*
	 * Crusin' To Empty splash screen Functionality
	 * @description - Splash screen for the company and the game
	 * */

	public float startTime;
	public bool splashCompany = true;
	public bool splashGame = false;
	public float companySplashLength;
	public float gameSplashLength;

	public GUIStyle BGStyle;
	public Texture2D splashImage;
	public GUIStyle logoStyle;
	public Texture2D companyLogoTex;
	public Texture2D gameLogoTex;
	
	// Use this for initialization
	void Start () {
		startTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		if (splashCompany && (Time.time - startTime) > (companySplashLength) ) {
			splashCompany = false;
			splashGame = true;
			// Restarting the clock makes gameSplashLength count from the start of the game phase.
			startTime = Time.time;
		}
		else if (splashGame && (Time.time - startTime) > (gameSplashLength)) {
			MainMenuGUI mainMenuScript = GetComponent<MainMenuGUI> ();
			mainMenuScript.enabled = true;
			// Removes only this component, which ends its drawing.
			Destroy (this);
		}
	}
	
	void OnGUI () {
		BGStyle.normal.background = splashImage;
		float backgroundWidth = Screen.width;
		float backgroundHeight = Screen.height;
		GUI.Label(new Rect(0, 0, backgroundWidth, backgroundHeight),
		          string.Empty, BGStyle);

		if (splashCompany) {
		logoStyle.normal.background = companyLogoTex;
			// Centred at one fifth of the screen size. For example, a 1000×500 screen gives a
			// 200×100 logo at (400, 200).
			GUI.Label (new Rect((Screen.width / 2) - (backgroundWidth/5 / 2), 
			                    (Screen.height / 2) - (backgroundHeight/5 / 2), 
			                    (Screen.width/5), (Screen.height/5)), string.Empty, logoStyle);
		}

		if (splashGame) {
			logoStyle.normal.background = gameLogoTex;
			// The height is scaled from the width in integer math. For example, a width of 1000
			// gives 200*300/377 = 159.
			GUI.Label (new Rect((Screen.width / 2) - (backgroundWidth/5 / 2), 
			                    (Screen.height / 2) - (backgroundHeight/5 / 2),
			                    (Screen.width/5), (Screen.width/5*300/377)), string.Empty, logoStyle);
		}
	
	}
}
