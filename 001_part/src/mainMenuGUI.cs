using UnityEngine;

/* class to handle things to do with the main menu like button interactions and
stuff */
[System.Serializable]
public class mainMenuGUI : MonoBehaviour {
    //use to enable gameobject to not show gui and to be disabled
    public bool showMainMenu;

    //where y pos is from the top of the screen of the back button
    public int yPos;

    //the texture to use for the back button
    public Texture2D tex;

    //the text to put on the back button if not using picture
    public string btnText;

    //the scene that the back button will load to, this case: main menu;
    public string mainMenuLevelName;

    //constructor
    public mainMenuGUI() {
        // The button shows by default; set this to false to hide it.
        showMainMenu = true;
        btnText = "Main Menu";
        // The default target scene is testui; it can be overridden in the inspector.
        mainMenuLevelName = "testui";
    }

    /* Use this for initialization */
	public virtual void Start () {
	}
	
	/* Update is called once per frame */
	public virtual void Update () {
	
	}

    /* draws the back button */
    public virtual void OnGUI() {
        //only show if the bool has been enabled
        if (showMainMenu) {
            //the size of the main menu button
            int btnSize = (Screen.width / 13);
            // The button is square: its height equals its width, one thirteenth of the screen
            // width.
            int btnWSize = btnSize;
            // The button's left edge sits 50 pixels to the right of the screen's centre; yPos is
            // measured from the top.
            if (GUI.Button(new Rect((Screen.width / 2) + 50, yPos, btnSize, btnWSize), tex)) {
                //every if button else statement is what to do if the button gets hit
                //do main menu stuff
                loadMainMenu();
            }
        }
    }

    //loads the main menu just like old default gui
    public virtual void loadMainMenu () {
        Time.timeScale = 1;
        // Application.LoadLevel replaces the current scene, so this object is destroyed unless it
        // is marked to persist.
        Application.LoadLevel(mainMenuLevelName);
    }

    /* Run only once */
	public virtual void Main () {
	}
}
