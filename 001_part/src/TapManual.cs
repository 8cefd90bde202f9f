/*
 * Tutorial step for the manual. A collision pauses platform movement through mainTutorial, shows
 * the tap-manual instruction and enables the Manual component on mainScriptHolder. While alive,
 * Update polls Manual.quedManual() each frame. The first true result clears the message, resumes
 * movement and destroys this trigger object.
 */
using UnityEngine;
[System.Serializable]
public class TapManual : MonoBehaviour {
    //script used to test if the player can hold a manual
    public GameObject mainTutorialObject;
    public GameObject mainScriptHolder;
    public bool alive;
    public string message;
    public TapManual() {
        this.message = "Tap manual to keep the combo going.";
    }
    public  void Start() {
    }
    public  void Update() {
        // alive stays false until implement runs, so nothing is checked before the trigger is hit.
        // Clearing it below stops the step from finishing twice before the deferred Destroy takes
        // effect.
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
        this.alive = true;
        this.pauseGame();
        mainTutorial mainTut = (mainTutorial)this.mainTutorialObject.GetComponent("mainTutorial");
        mainTut.changeMessage(this.message);
        Manual mscriptM = (Manual)this.mainScriptHolder.GetComponent("Manual");
        mscriptM.enabled = true;
    }
    public  void pauseGame() {
        mainTutorial mainTut = (mainTutorial)this.mainTutorialObject.GetComponent("mainTutorial");
        mainTut.pauseGame(true);
    }
    public  void OnCollisionEnter() {
        this.implement();
    }
    public  bool completed() {
        Manual man = (Manual)this.mainScriptHolder.GetComponent("Manual");
        return man.quedManual();
    }
}
