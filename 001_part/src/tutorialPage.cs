using UnityEngine;

//class to handle all things to do with the tutorial page of the game, including image display and back button
[System.Serializable]
public class tutorialPage : MonoBehaviour {
    //the style of the background to the tutorial page
    public GUIStyle tutorialBGStyle;

    //the background texture to the tutorial page
    public Texture2D tutorialBG;

    //Use this for initialization
    public virtual void Start() {
    }

    //Update is called once per frame
    public virtual void Update() {
    }

    //Use, draw GUI
    public virtual void OnGUI() {
        //background
        displayBG();

        //display back button
        showReturnBG();
    }

    //show the back GUI
    public virtual void showReturnBG () {
        //show the back button
        MainMenu mainMenuScript = (MainMenu)gameObject.GetComponent("MainMenu");
        // Requires MainMenu on the same GameObject; the back button is drawn after the background.
        mainMenuScript.displayBackButton();
    }

    //display background
    public virtual void displayBG () {
        //display image on window
        tutorialBGStyle.normal.background = tutorialBG;

        //display image on entire screen window
        int width = Screen.width;
        // The background is stretched over the whole screen at any aspect ratio.
        int height = Screen.height;
        // Drawn first so the back button appears above it.
        GUI.Label(new Rect(0, 0, width, height), string.Empty, tutorialBGStyle);
    }

    //Run only once
    public virtual void Main() {
    }
}
