/*
 * Movement tutorial step. A collision shows the tilt instruction, pauses platform movement and
 * sets alive. Each frame while alive, the character's x is compared with desiredPosition's x. Once
 * it is inside errorRange, the character is frozen with setFreeze(true), platform movement resumes
 * and the trigger is destroyed.
 */
using UnityEngine;
[System.Serializable]
public class tiltToMove : MonoBehaviour {
    //checks if the player can move the character on the rail to a certain point
    public GameObject mainTutorialObject;
    public string message;
    public bool alive;
    public GameObject character;
    public GameObject desiredPosition;
    public float errorRange;
    public tiltToMove() {
        this.message = "Tilt Device to move. Line up character with rail.";
        this.errorRange = 0.5f;
    }
    public  void Start() {
    }
    public  void Update() {
        if (this.alive && this.completed())
        {
            this.alive = false;
            mainTutorial mainTut = (mainTutorial)this.mainTutorialObject.GetComponent("mainTutorial");
            CharacterMovement charScript = (CharacterMovement)this.character.GetComponent("CharacterMovement");
            charScript.setFreeze(true);
            mainTut.pauseGame(false);
            Object.Destroy(this.gameObject);
        }
    }
    public  void OnCollisionEnter() {
        Debug.Log("Tilt To Move Collide:");
        this.implement();
    }
    public  void implement() {
        mainTutorial mainTut = (mainTutorial)this.mainTutorialObject.GetComponent("mainTutorial");
        mainTut.changeMessage(this.message);
        mainTut.pauseGame(true);
        this.alive = true;
    }
    public  bool completed() {
        // Only x is compared, so differences in height and depth are ignored.
        return this.withinRange(this.character.transform.position.x, this.desiredPosition.transform.position.x, this.errorRange);
    }
    public  bool withinRange(float theChar, float theObjective, float errorRange) {
        // The band is inclusive: with the default errorRange of 0.5 and a target at x 3, any x
        // from 2.5 to 3.5 passes and 3.6 fails.
        return !((theChar < (theObjective - errorRange)) || (theChar > (theObjective + errorRange)));
    }
}
