/*
 * Balance tutorial step. A collision records the start time, tips the character to -30 degrees of
 * pitch, pauses platform movement, shows the instruction and turns on horizontal balance in
 * Balance. Each frame while alive, a tilt past 18 degrees either way rotates the character one
 * degree around hPivot. After MIN_TIME seconds, a pitch within 1.5 degrees of level ends the step:
 * balance is switched off, the message is cleared, movement resumes and the trigger is destroyed.
 */
using UnityEngine;
[System.Serializable]
public class TiltToBalance : MonoBehaviour {
    //used to test teh player is able to balance the character
    public GameObject mainTutorialObject;
    public GameObject hPivot;
    public bool alive;
    public string message;
    public GameObject character;
    public object characterRot;
    public int timeStart;
    public float MIN_TIME;
    public GameObject mainScriptHolder;
    public TiltToBalance() {
        this.message = "Tilt device to keep character balanced";
        this.MIN_TIME = 25;
    }
    public  void Start() {
    }
    public  void Update() {
        if (this.alive)
        {
            float angle = this.character.transform.eulerAngles.x;
            if (angle < 0) angle = (360 + angle);
            // eulerAngles.x reads back between 0 and 360, so the -30 set by implement arrives as
            // 330. That value falls in the second band, so the character is rotated every frame
            // from the start.
            if ((angle < 180) && (angle >= 18))
            {
                this.character.transform.RotateAround(this.hPivot.transform.position, Vector3.forward, 1);
                Debug.Log("Reached");
            }
            else if ((angle > 180) && (angle <= (360 - 18)))
            {
                this.character.transform.RotateAround(this.hPivot.transform.position, Vector3.back, 1);
                Debug.Log("Other");
            }
            // timeStart is truncated to whole seconds. A start at 12.7 s therefore allows
            // completion only once Time.time passes 37 with the default 25.
            if ((Time.time - this.timeStart) > this.MIN_TIME)
            {
                if (this.completed())
                {
                    Debug.Log("here");
                    this.alive = false;
                    ((Balance)this.mainScriptHolder.GetComponent("Balance")).setHBalance(false);
                    mainTutorial mainTut = (mainTutorial)this.mainTutorialObject.GetComponent("mainTutorial");
                    mainTut.hideMessage();
                    mainTut.pauseGame(false);
                    Object.Destroy(this.gameObject);
                }
            }
        }
    }
    public  void implement() {
        this.timeStart = (int)Time.time;
        this.pauseGame();
        this.character.transform.eulerAngles = new Vector3(-30, this.character.transform.eulerAngles.y, this.character.transform.eulerAngles.z);
        mainTutorial mainTut = (mainTutorial)this.mainTutorialObject.GetComponent("mainTutorial");
        mainTut.changeMessage(this.message);
        ((Balance)this.mainScriptHolder.GetComponent("Balance")).setHBalance(true);
        this.alive = true;
    }
    public  void pauseGame() {
        mainTutorial mainTut = (mainTutorial)this.mainTutorialObject.GetComponent("mainTutorial");
        mainTut.pauseGame(true);
    }
    public  void OnCollisionEnter() {
        Debug.Log("Tilt To Balance collide");
        this.implement();
    }
    public  bool completed() {
        // Above 180 the angle is a tilt to the other side, so 359 degrees counts as -1.
        float angle = this.character.transform.eulerAngles.x;
        if (angle > 180) angle = (angle - 360);
        return this.withinRange(angle, 0, 1.5f);
    }
    public  bool withinRange(float theChar, float theObjective, float errorRange) {
        // Bounds are inclusive: with objective 0 and range 1.5, both -1.5 and 1.5 pass while 1.6
        // fails.
        return !((theChar < (theObjective - errorRange)) || (theChar > (theObjective + errorRange)));
    }
}
