using UnityEngine;

public class tutorialGUI : MonoBehaviour {

	/*
	 * Crusin' To Empty Tutorial GUI Functionality
	 * @description - GUI interface for displaying game tutorial.
	 * */

	public GUIStyle tutorialBGStyle;
	public Texture2D tutorialBG;
	

	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}
	
	void OnGUI () {
	
		displayBG();
		showReturnBG();

	}
	
	/// <summary>
	/// Requires MainMenuGUI on the same object; its back button sets the main page again.
	/// </summary>
	void showReturnBG () {
		MainMenuGUI mainMenuScript = GetComponent<MainMenuGUI> ();
		mainMenuScript.displayBackButton ();
	}
	
	void displayBG () {
		tutorialBGStyle.normal.background = tutorialBG;
		float backgroundWidth = Screen.width;
		float backgroundHeight = Screen.height;
		GUI.Label(new Rect(0, 0, backgroundWidth, backgroundHeight),
		          string.Empty, tutorialBGStyle);
	}

}
