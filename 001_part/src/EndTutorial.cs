/*
 * Last tutorial trigger: on any collision it tells mainTutorial to show the Main Menu exit
 * instruction and pause platform movement, then sets alive. Unlike the other tutorial steps, it
 * never destroys itself or resumes movement.
 */
using UnityEngine;
[System.Serializable]
public class EndTutorial : MonoBehaviour {
    //the button that stops the tutorial level from being unable to be completed
    public bool alive;
    public GameObject mainTutorialObject;
    public string message;
    public EndTutorial() {
        this.message = "Click on the Main Menu button to exit the tutorial.";
    }
    public  void Start() {
    }
    public  void Update() {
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
}
