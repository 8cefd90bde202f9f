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
	
		int left = (Screen.width/2);
		int top = 100;
		int width = 100;
		int height = 200;
		
		string label = "Color Scheme:";
		GUI.Label(new Rect(left, top, width, height), label);
		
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
		float backgroundWidth = Screen.width;
		float backgroundHeight= Screen.height;
		GUI.Label(new Rect(0, 0, backgroundWidth, backgroundHeight),
		          string.Empty, optionsBGStyle);
	}

}
