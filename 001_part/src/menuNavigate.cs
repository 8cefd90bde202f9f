using UnityEngine;

//class that handles all the random buttons on the main menu that navigate the user to the requested area
[System.Serializable]
public class menuNavigate : MonoBehaviour {
    //the name of the level that the play button takes the player to
    public string playSceneName;

    //the name of the level that the tutorial button takes the player to
    public string tutorialName;

    //Use this for initialization
    public virtual void Start() {
        //turn on landscape mode for only playing the game and not other pages
        Screen.orientation = ScreenOrientation.LandscapeLeft;
    }

    //Update is called once per frame
    public virtual void Update() {
    }

    //loads the gameplay scene
    public virtual void loadPlayScene() {
        // The scene name comes from the inspector; an empty or unknown name fails at load time.
        LoadScript load = (LoadScript) GameObject.FindWithTag("DontDestroy").GetComponent("LoadScript");
        load.enabled = true;
        Application.LoadLevel(playSceneName);
    }

    //loads the tutorial
    public virtual void loadTutorial() {
        // Uses the same rule as loadPlayScene: the name must match a scene included in the build.
        LoadScript load = (LoadScript) GameObject.FindWithTag("DontDestroy").GetComponent("LoadScript");
        load.enabled = true;
        Application.LoadLevel(tutorialName);
    }

    //quits the app
    public virtual void quit() {
        // Application.Quit has no effect in the editor.
        Application.Quit();
    }

    //Run only once
    public virtual void Main() {
    }
}
