/*
 * Grind tutorial step. A collision freezes time, pauses platform movement, shows the grind
 * instruction, turns off jumping and enables the Grind component. While alive, Update polls
 * Grind.getGrindPressed() each frame. The first true result clears the message, resumes platform
 * movement and destroys this trigger.
 */
using UnityEngine;
[System.Serializable]
public class holdGrind : MonoBehaviour {
    public GameObject mainTutorialObject;
    public GameObject character;
    public GameObject mainScriptHolder;
    public bool alive;
    public string message;
    public holdGrind() {
        this.message = "Hold Grind to Continue";
    }
    public  void Start() {
    }
    public  void Update() {
        if (this.alive && this.completed())
        {
            this.alive = false;
            mainTutorial mainTut = (mainTutorial)this.mainTutorialObject.GetComponent("mainTutorial");
            mainTut.hideMessage();
            mainTut.pauseGame(false);
            Object.Destroy(this.gameObject);
        }
    }
    public  void implement() {
        // A time scale of zero stops physics and Time.time from advancing. Update still runs every
        // frame, so the grind press can be polled while the world is held still.
        Time.timeScale = 0;
        this.alive = true;
        this.pauseGame();
        mainTutorial mainTut = (mainTutorial)this.mainTutorialObject.GetComponent("mainTutorial");
        mainTut.changeMessage(this.message);
        CharacterMovement aspectScript = (CharacterMovement)this.character.GetComponent("CharacterMovement");
        aspectScript.setCanJump(false);
        Grind mscriptG = (Grind)this.mainScriptHolder.GetComponent("Grind");
        mscriptG.enabled = true;
    }
    public  void pauseGame() {
        mainTutorial mainTut = (mainTutorial)this.mainTutorialObject.GetComponent("mainTutorial");
        mainTut.pauseGame(true);
    }
    public  void OnCollisionEnter() {
        this.implement();
    }
    public  bool completed() {
        Grind gscript = (Grind)this.mainScriptHolder.GetComponent("Grind");
        return gscript.getGrindPressed();
    }
}
