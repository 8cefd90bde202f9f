/*
 * Flip trick tutorial step. A collision pauses platform movement through mainTutorial, shows the
 * flip instruction and enables the FlipTrick component on mainScriptHolder. Each frame while
 * alive, it asks FlipTrick.getVulnrable(). Once that is true, the message is cleared, movement
 * resumes and this trigger object is destroyed.
 */
using UnityEngine;
[System.Serializable]
public class TutorialFlipTrick : MonoBehaviour {
    //used to test if the player can properly do a flip trick
    public GameObject mainTutorialObject;
    public GameObject mainScriptHolder;
    public bool alive;
    public string message;
    public TutorialFlipTrick() {
        this.message = "Tap the flip button to do a flip trick";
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
        this.alive = true;
        this.pauseGame();
        mainTutorial mainTut = (mainTutorial)this.mainTutorialObject.GetComponent("mainTutorial");
        mainTut.changeMessage(this.message);
        // FlipTrick has to be on mainScriptHolder, because both this cast and completed() fetch it
        // by name and use it directly.
        FlipTrick mscriptF = (FlipTrick)this.mainScriptHolder.GetComponent("FlipTrick");
        mscriptF.enabled = true;
    }
    public  void pauseGame() {
        mainTutorial mainTut = (mainTutorial)this.mainTutorialObject.GetComponent("mainTutorial");
        mainTut.pauseGame(true);
    }
    public  void OnCollisionEnter() {
        this.implement();
    }
    public  bool completed() {
        FlipTrick ft = (FlipTrick)this.mainScriptHolder.GetComponent("FlipTrick");
        return ft.getVulnrable();
    }
}
