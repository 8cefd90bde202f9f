using UnityEngine;

//a class used to hold scores that the player has previously scored
[System.Serializable]
public class highScore : MonoBehaviour {
    //holds the value of the recorded high score
    public float highScoreValue;

    //at beginning of game, the class is created
    public virtual void Start() {
        //store the highscore from the last time it was run, this field is stored on the hard disk of the computer; highScore is its title
        highScoreValue = PlayerPrefs.GetInt("highScore");
    }

    //checks if the given score is higher than the previous record
    public virtual void checkNewScore ( float score ) {
        //if the given score is higher than the recorded high score
        if (!(score <= highScoreValue)) {
            //store the new high score into the hard drive
            PlayerPrefs.SetInt("highScore", (int)score);

            //update the high score for future measurements
            highScoreValue = score;
        }
    }

    //return the current high score
    public virtual float getHighScore () {
        // The value may be a float from checkNewScore, but only its whole-number part is stored on
        // disk.
        return highScoreValue;
    }

    //Run only once
    public virtual void Main() {
    }
}
