using UnityEngine;

//a class used to dictate a splash screen before the game starts
[System.Serializable]
public class splashScreenScript : MonoBehaviour {
    //time used to make the splash screen for certain amount of time
    public float startTime;

    //true = used to show the company splash logo
    public bool splashCompany;

    //true = used to show the game splash page
    public bool splashGame;

    //how long the company and game splash screen will stay open
    public float companySplashLength;
    /// <summary>
    /// The game splash ends when the time since it started exceeds gameSplashLength.
    /// </summary>
    public float gameSplashLength;

    //the style of the background image
    public GUIStyle BGStyle;

    //used for the background
    public Texture2D splashImage;

    //style to use for both splash screens
    public GUIStyle logoStyle;

    //stores the image of the company/person who made this game
    public Texture2D companyLogoTex;

    //stores the image of the game logo
    public Texture2D gameLogoTex;

    //set defaults
    //begins with the company
    public splashScreenScript() {
        // The company splash shows first; the game splash only starts after the company splash's
        // time has run out.
        splashCompany = true;
    }

    //Use this for initialization
    public virtual void Start() {
        //store time that script started
        startTime = Time.time;
    }

    //Update is called once per frame
    public virtual void Update() {
        //if it is, check splash ready to end
        if (splashCompany && ((Time.time - startTime) > companySplashLength)) {
            // The switch happens at most once, since splashCompany is never set back to true.
            splashCompany = false;

            //begin the game splash
            splashGame = true;
            // startTime is restarted here, so the game splash is timed from its own start.
            startTime = Time.time;
        } else if (splashGame && ((Time.time - startTime) > gameSplashLength)) {
            //once the game reaches the end of its splash
            //get the main script component
            MainMenu mainMenuScript = (MainMenu)gameObject.GetComponent("MainMenu");

            //activate the main menu script
            mainMenuScript.enabled = true;

            //self destruct
            Destroy(this);
        }
    }

    //function to run every time that there is a new GUI input
    public virtual void OnGUI() {
        //use the bg texture style for the background
        BGStyle.normal.background = splashImage;

        //apply this background style to the entire screen
        int width = Screen.width;
        // width and height here are plain copies of the screen size, reused in the centring sums
        // below.
        int height = Screen.height;
        // The background is drawn on every GUI pass, including after both logo flags are off.
        GUI.Label(new Rect(0, 0, width, height), string.Empty, BGStyle);

        //if it is time for the company splash
        if (splashCompany) {
            //use the company logo to show
            logoStyle.normal.background = companyLogoTex;

            //show the company logo in the center of the page
            GUI.Label(new Rect(((Screen.width / 2) - ((width / 5) / 2)), ((Screen.height / 2) - ((height / 5) / 2)), (Screen.width / 5), (Screen.height / 5)), string.Empty, logoStyle);
        }

        //if it is time for the game splash
        if (splashGame) {
            //use the game logo to draw
            logoStyle.normal.background = gameLogoTex;

            //show the logo in the center of the page
            GUI.Label(new Rect(((Screen.width / 2) - ((width / 5) / 2)), ((Screen.height / 2) - ((height / 5) / 2)), (Screen.width / 5), (((Screen.width / 5) * 300) / 377)), string.Empty, logoStyle);
        }
    }

    //Run only once
    public virtual void Main() {
    }
}
