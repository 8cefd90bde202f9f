/*
 * Jump tutorial step. Touching it pauses platform movement via mainTutorial, resets the
 * character's yaw, shows the jump instruction and lets CharacterMovement jump. Each frame while
 * alive, Update asks CharacterMovement.getJumping(). The first frame it reports a jump clears the
 * message, resumes movement and destroys this trigger, so the step completes only once.
 */
using UnityEngine;
[System.Serializable]
public class pressJump : MonoBehaviour {
    //checks if the player made the character jump
    public GameObject mainTutorialObject;
    public GameObject character;
    public bool alive;
    public string message;
    public pressJump() {
        this.message = "Tap the jump button to make the character jump";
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
        // Only the yaw is zeroed, leaving pitch and roll as they are.
        this.character.transform.eulerAngles = new Vector3(this.character.transform.eulerAngles.x, 0, this.character.transform.eulerAngles.z);
        mainTutorial mainTut = (mainTutorial)this.mainTutorialObject.GetComponent("mainTutorial");
        mainTut.changeMessage(this.message);
        CharacterMovement characterS = (CharacterMovement)this.character.GetComponent("CharacterMovement");
        // The step can only finish after getJumping() reports true, so jumping has to be allowed
        // here.
        characterS.setCanJump(true);
    }
    public  void pauseGame() {
        mainTutorial mainTut = (mainTutorial)this.mainTutorialObject.GetComponent("mainTutorial");
        mainTut.pauseGame(true);
    }
    public  void OnCollisionEnter() {
        this.implement();
    }
    public  bool completed() {
        CharacterMovement jt = (CharacterMovement)this.character.GetComponent("CharacterMovement");
        // Completion is read from the character's state rather than from input, so any jump in
        // progress while alive is set ends the step.
        return jt.getJumping();
    }
}
