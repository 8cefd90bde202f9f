using UnityEngine;

/* A script that defines a class to make objects. As this is attached as a component
to a game object, the code within is instantiate once a game object is created with this
as a component. Otherwise class is not instantiated */
[System.Serializable]
public class scoreAccomplishments : MonoBehaviour {
    //holds a set of scores where the player has reached a new achievement for score (i.e. 10,000)
    public float[] scoreAchievementsArr;

    //number corresponding to the next achievement to unlock
    public int nextAchievement;

    //store all the bullitin board game objects that will display the Goal and Ads
    public GameObject[] boards;

    //goal picture to display on the boards (unarchived high score)
    public Texture2D tex;

    //stores the ad texture set by unity (original)
    public Texture2D origTex;

    //true = displaying the ads or the next goal
    public bool displayAds;

    //time since the last update for displaying the next goal;
    public int adUpdate;

    /* Start is called before the first run of Update(), a better constructor that isnt
    required for a class but is useful as this class is attached to a gameObject */
    public virtual void Start() {
        // PlayerPrefs.GetInt returns 0 when the key is missing, so a fresh install starts at the
        // first goal.
        load();
    }

    /* Update called once per frame; used here because basic functions wont need
    to be run more than once per frame */
    public virtual void Update () {
        //check if score interval reached
        checkIfScoreIntervalReached();

        //see if reset on texture to display ads
        if (displayAds) {
            //if the ad has been up or the BB is displaying the ad for 2 seconds or more, reset it back to the ad ticker
            //if beyond 2 seconds of showing the ad
            if ((Time.time - adUpdate) >= 2) {
                //for each board that should show ads
                for (int i = 0; i < boards.Length; i++) {
                    //reset the real ads on only that board
                    boards[i].GetComponent<Renderer>().material.mainTexture = origTex;
                }

                //update to not be showing ads
                displayAds = false;
            }
        }
    }

    //Check if the next score interval has been reached
    public virtual void checkIfScoreIntervalReached () {
        //fetch score script for interaction
        Score scoreScript = (Score)GetComponent("Score");

        //if there is a next achievement to get and the score is greater than or equal to the next achievement's value
        if ((nextAchievement < scoreAchievementsArr.Length) && (scoreScript.getScore() >= scoreAchievementsArr[nextAchievement])) {
            //an achievement is made
            processAchievementReached();

            //save
            save();
        }
    }

    //processes the achievemnet made
    public virtual void processAchievementReached () {
        //increment the next achievement holder
        nextAchievement++;

        //if the ad has not been up
        if (!displayAds) {
            //display the next goal
            displayGoal();

            //prepare for deactivation of other ad
            displayAds = true;
            // The time is truncated to whole seconds, so the goal display can last up to one
            // second less than the two-second check suggests.
            adUpdate = (int)Time.time;
        }
    }

    /// <summary>
    /// OnGUI draws nothing.
    /// </summary>
    public virtual void OnGUI() {
    }

    /// <summary>
    /// This method has an empty body.
    /// </summary>
    public virtual void displayNextAchievement () {
    }

    //if the next achievement exists return number, else show done
    //returns it so it can be stored in a variable before use
    public virtual object getNextGoal () {
        // Returns the string Done once every goal has been passed, otherwise the float goal value,
        // so callers must handle both types.
        return (nextAchievement >= scoreAchievementsArr.Length) ? "Done" : (object)scoreAchievementsArr[nextAchievement];
    }

    //display the next goal in its place of the bullit in the bullitin board
    public virtual void displayGoal () {
        //for each board that should show goal
        for (int i = 0; i < boards.Length; i++) {
            //set the mainTexture of this board to the goal picture
            boards[i].GetComponent<Renderer>().material.mainTexture = tex;
        }

        //update to be showing ads
        displayAds = true;
    }

    //save the current score
    public virtual void save () {
        /* save goal */
        //saving the number of the next achievement to the hard drive
        PlayerPrefs.SetInt("nextCScoreAchievementNum", nextAchievement);
    }

    //load the goal score
    public virtual void load () {
        //load the number of the next achievement
        nextAchievement = PlayerPrefs.GetInt("nextCScoreAchievementNum");
    }

    //resets the achievement progress
    public virtual void resetSave () {
        //reset the goal achievement so that the goals will show up again
        nextAchievement = 0;
        save();
    }

    //Run only once
    public virtual void Main() {
    }
}
