using UnityEngine;
using System;
[System.Serializable]
public class mainTutorial : MonoBehaviour {

    public Component instruction;
    //get the message instructions
    public GameObject mainScriptObject;
    //set the main script
    public  void Start() {
        this.changeMessage("Tilt device to move character");
    }

    public  void Update() {
    }
    /// <summary>
    /// Every message gets the "Instruction:" heading. instruction must have a Text component.
    /// </summary>
    public  void changeMessage(object text) {
        //change the message displayed on the gui
        UnityEngine.UI.Text tex = (UnityEngine.UI.Text)(this.instruction.GetComponent("Text"));
        tex.text = "Instruction:\n\n" + text;
    }
    /// <summary>
    /// pause must be a boxed bool, or the cast throws. It is forwarded to PlatformMovement on
    /// mainScriptObject.
    /// </summary>
    public  void pauseGame(object pause) {
        //pauses the game so the player cannot move
        PlatformMovement pm = (PlatformMovement)this.mainScriptObject.GetComponent("PlatformMovement");
        pm.setPause((Boolean)pause);
    }
    public  void hideMessage() {
        UnityEngine.UI.Text tex = (UnityEngine.UI.Text)(this.instruction.GetComponent("Text"));
        tex.text = "";
    }
}
