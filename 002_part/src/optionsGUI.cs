using UnityEngine;

public class optionsGUI : MonoBehaviour {

	/*
	 * Crusin' To Empty Options GUI Functionality
	 * @description - GUI interface for adjusting game options
	 * */

	public GUIStyle optionsBGStyle;
	public Texture2D optionsBG;
	
	 
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	/// <summary>
	/// Draw order keeps the background behind the back button and the label.
	/// </summary>
	void OnGUI () {
	
		displayBG();
		showReturnBG();
		showColorSchemeChoice();
		

	}
	
	void showColorSchemeChoice () {
	
		int width = (Screen.width/2);
		int height = 100;
		int left = 100;
		int top = 200;
		
		string label = "Color Scheme:";
		// Rect takes x, y, width, height, so this label sits at x = half the screen width, y =
		// 100, with a 100 by 200 box.
		GUI.Label(new Rect(width, height, left, top), label);
		
	}
	
	/// <summary>
	/// Requires MainMenuGUI on the same object for its shared back button.
	/// </summary>
	void showReturnBG () {
		MainMenuGUI mainMenuScript = GetComponent<MainMenuGUI> ();
		mainMenuScript.displayBackButton ();
	}
	
	void displayBG () {
		optionsBGStyle.normal.background = optionsBG;
		float buttonBGWidth = Screen.width;
		float buttonBGHeight= Screen.height;
		GUI.Label(new Rect(0, 0, buttonBGWidth, buttonBGHeight),
		          string.Empty, optionsBGStyle);
	}

}
