using UnityEngine;
using System.Collections;

//the central hub for all functions and variables pertaining to the player bailing after slamming on the ground
[System.Serializable]
public class bailCentral : MonoBehaviour {
    //true = test the bailing coroutine
    public bool testBail;

    //background image used for bailing
    public Texture2D BGTexture;

    //true = the backgroudn and bail message should be shown
    public bool bailGUIBool;

    //the general skin for the bail background and messages
    public GUISkin bailSkin;

    //true = they are bailing
    public bool isBailing;

    //the score script to display times crashed and the full score
    public Score scoreScript;

    //the script/object that holds scripts such as score and random objects
    public GameObject scriptHolder;

    //run at beginning
    public virtual void Start() {
        // Start requires an object tagged MainScriptController carrying a Score component;
        // otherwise scoreScript stays null and the bail label's score lookup fails.
        scriptHolder = GameObject.FindWithTag("MainScriptController");
        scoreScript = (Score)scriptHolder.GetComponent("Score");
    }

    //run per frame
    public virtual void Update () {
        //test to see if the bail coroutine should be called, uses in unity inspector
        if (testBail) {
            // Cleared at once, so setting testBail starts one bail.
            testBail = false;
            StartCoroutine(bail());
        }
    }

    //handle the background and bail messages
    public virtual void OnGUI(){
        // Nothing is drawn unless this flag is set; endBail and bails set it and later clear it.
        if (bailGUIBool) {
            //background image of bail message (death message)
            GUIStyle tempStyle = new GUIStyle();

            //set the tempStyle bg to be the Texture selected
            tempStyle.normal.background = BGTexture;

            //set the general skins font size to window width divided by 15
            GUI.skin = bailSkin;
            // The font size is written into the shared bailSkin asset, so it persists for every
            // user of that skin. For example, a 1920-pixel-wide screen gives 128.
            bailSkin.label.fontSize = (Screen.width / 15);

            //display the bg to the bottom and right of the screen
            GUI.Label(new Rect(0, 0, Screen.width, Screen.height), string.Empty, tempStyle);

            //display the message and the score
            GUI.Label(new Rect(0, 0, Screen.width, Screen.height), (("Bail" + "\nScore: ") + scoreScript.getScore().ToString("F2")));

            //depth of 0 so that it is drawn on top of other gameObjects
            GUI.depth = 0;
        }
    }

    //bail from falling
    public virtual IEnumerator bail () {
        // isBailing stays true for the first wait in bail plus the first two-second wait in
        // endBail, about three seconds in all.
        isBailing = true;

        //load character
        GameObject charObj = GameObject.FindWithTag("Player");

        //use character to deactivate platform, balance, grind, and railing
        //turn off railing
        CharacterMovement charMoveScript = (CharacterMovement)charObj.GetComponent("CharacterMovement");
        // Railing and freezing are turned off before the one-second fall so the character can drop
        // freely.
        charMoveScript.setRailing(false);

        //cant freeze
        charMoveScript.setCanFreeze(false);

        //turn on rigidbody constraints to stop rotation around the y and z axes
        charObj.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;

        //wait to let them bail and the player fall
        yield return new WaitForSeconds(1);

        //start the finishing coroutine
        StartCoroutine(endBail());
    }

    //reset the character after some time has passed
    public virtual IEnumerator endBail () {
        //set the manual to false if they are manualing
        Manual manuelScript = (Manual)GameObject.FindWithTag("MainScriptController").GetComponent("Manual");
        // Any manual is ended first so it cannot still be running when the character is reset.
        manuelScript.setManualingFalse();

        //show the bail graphics (bg and Main message)
        bailGUIBool = true;

        //rotation so they face parallel to the platform
        GameObject charObj = GameObject.FindWithTag("Player");
        // Freezing all rotation plus X and Z position lets the character move only along Y while
        // it is being reset.
        charObj.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ;

        //reset the balancer
        Balance balanceScript = (Balance)charObj.GetComponent("Balance");
        // The balancer is reset before the two-second wait, so the player sees it back at its
        // reset state during the bail screen.
        balanceScript.reset();

        //wait to let the player process the falling score and balance reset
        yield return new WaitForSeconds(2);

        //resume normal character functions
        //normal trick functions
        isBailing = false;

        //remove negative score for not making a trick
        //get a handle for the grind script
        GameObject mainObj = GameObject.FindWithTag("MainScriptController");
        // Grind is disabled so that a missed grind during the reset adds no penalty.
        Grind grindScript = (Grind)mainObj.GetComponent("Grind");

        //wont punish if missed trick
        grindScript.setGrindEnabled(false);

        //load platform movement script and random objects
        PlatformMovement moveScript = (PlatformMovement)scriptHolder.GetComponent("PlatformMovement");
        // endBail uses the scriptHolder field set in Start, while bails finds its own local holder
        // by tag.
        RandomObjects randomObjectsScript = (RandomObjects)scriptHolder.GetComponent("RandomObjects");

        //stop platform and random objects
        moveScript.setSpeed(0);
        // The platform is stopped before objects are reset, so nothing moves toward the player
        // while the scene is rebuilt.
        randomObjectsScript.resetPositions();

        //load character script
        CharacterMovement charMoveScript = (CharacterMovement)charObj.GetComponent("CharacterMovement");

        //end combo and set character visuals back to default orientation
        charMoveScript.endCombo();
        // endCombo runs before reset so the running combo is closed out before the character's
        // state is cleared.
        charMoveScript.reset();

        //destroy random objects
        randomObjectsScript.destroyCurrentObjects();

        //reset random objects
        randomObjectsScript.Start();

        //show bail GUI
        bailGUIBool = true;

        //wait while the user reads gamerover and resume game
        yield return new WaitForSeconds(2);

        //resume game and turn off bail graphics
        bailGUIBool = false;
        testBail = false;

        //read in and save High Score
        highScore highScoreScript = (highScore)mainObj.GetComponent("highScore");
        // The high score is checked before scoreScript.reset below, because after the reset the
        // run's score is gone.
        highScoreScript.checkNewScore(scoreScript.getScore());

        //reset score keeping and resume
        scoreScript.reset();
        // The platform resumes only after the score reset, so the new run begins from a cleared
        // score.
        moveScript.resume();
    }

    //bail from big drop usually from bounced off obstacle, causes different GO
    public virtual IEnumerator bails () {
        //before bail functions
        //load platform movement script and random objects
        GameObject scriptHolder = GameObject.FindWithTag("MainScriptController");
        // Unlike endBail, bails reads its components from a locally found holder instead of the
        // field.
        PlatformMovement moveScript = (PlatformMovement)scriptHolder.GetComponent("PlatformMovement");
        RandomObjects randomObjectsScript = (RandomObjects)scriptHolder.GetComponent("RandomObjects");

        //stop platform and random objects
        moveScript.setSpeed(0);
        randomObjectsScript.resetPositions();

        //reset score to health
        //get the score and reset it
        Score scoreScript = (Score)scriptHolder.GetComponent("Score");
        // The run's score is kept for the high-score check further down, after this reset.
        float runScore = scoreScript.getScore();
        scoreScript.reset();

        //load character
        GameObject charObj = GameObject.FindWithTag("Player");

        //reset the balancer
        Balance balanceScript = (Balance)charObj.GetComponent("Balance");
        // bails skips endCombo and the rigidbody constraint changes that the bail/endBail path
        // applies.
        balanceScript.reset();

        //load character script
        CharacterMovement charMoveScript = (CharacterMovement)charObj.GetComponent("CharacterMovement");

        //end combo and set character visuals back to default orientation
        charMoveScript.reset();

        //destroy random objects
        randomObjectsScript.destroyCurrentObjects();

        //reset random objects
        randomObjectsScript.Start();

        //show bail GUI
        bailGUIBool = true;

        //wait while the user reads gamerover
        yield return new WaitForSeconds(2);

        //resume game and turn off bail graphics
        moveScript.resume();
        // The platform resumes and the overlay hides at the same moment, after the two-second
        // wait.
        bailGUIBool = false;
        testBail = false;

        //read in and save High Score
        highScore highScoreScript = (highScore)GameObject.FindWithTag("DontDestroy").GetComponent("highScore");
        // bails reads highScore from the DontDestroy-tagged object, whereas endBail reads it from
        // MainScriptController.
        highScoreScript.checkNewScore(runScore);
    }

    //Run only once
    public virtual void Main() {
    }
}
