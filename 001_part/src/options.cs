using UnityEngine;

//class to handle all things to do with the options page of the game
[System.Serializable]
public class options : MonoBehaviour {
    //the style of the background to the options page
    public GUIStyle optionsBGStyle;

    //the background texture to the options page
    public Texture2D optionsBG;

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

        //show color scheme choice
        showColorSchemeChoice();
    }

    //shows a list of color choices by color labels
    public virtual void showColorSchemeChoice () {
        //position
        int xPos = (Screen.width / 2);
        // These are fixed pixel sizes; only x scales with the screen, starting at its centre.
        int yPos = 100;
        int width = 100;
        int height = 200;

        //text
        string text = "Color Scheme:";

        //draw
        GUI.Label(new Rect(xPos, yPos, width, height), text);
    }

    //show the back GUI
    public virtual void showReturnBG () {
        //show the back button
        MainMenu mainMenuScript = (MainMenu)gameObject.GetComponent("MainMenu");
        // Requires a MainMenu component on the same GameObject; without one this lookup returns
        // null.
        mainMenuScript.displayBackButton();
    }

    //display background
    public virtual void displayBG () {
        //display image on window
        optionsBGStyle.normal.background = optionsBG;

        //display image on entire screen window
        int width = Screen.width;
        int height = Screen.height;
        // The background must be drawn first in OnGUI so the later controls appear on top of it.
        GUI.Label(new Rect(0, 0, width, height), string.Empty, optionsBGStyle);
    }

    //Run only once
    public virtual void Main() {
    }
}
