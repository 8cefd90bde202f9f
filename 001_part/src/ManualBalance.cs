using UnityEngine;
/// <summary>
/// Tutorial step that pauses movement and enables Balance until the character pitches back into the
/// manual range.
/// </summary>
[System.Serializable]
public class ManualBalance : MonoBehaviour {
    //a script used to make the player hold a manual for a certain ammt of time in tutorial
    public GameObject mainTutorialObject;
    public GameObject mainScriptHolder;
    public GameObject character;
    public GameObject hPivot;
    public GameObject startPos;
    public bool alive;
    public string message;
    public ManualBalance() {
        this.message = "Tilt the device up to end the manual";
    }
    public  void Start() {
    }
    public  void Update() {
        //constantly checks to see if the player has completed the task of holding the a manual
        if (this.alive)
        {
            //checks all the values for the object its being attached to
            float angle = this.character.transform.eulerAngles.x;
            // eulerAngles.x from Unity is already 0 to 360, so this wrap only matters for negative
            // inputs.
            if (angle < 0) angle = (360 + angle);
            // Between 180 and 340 degrees, the character is tipped 1 degree per frame around
            // hPivot, nudging it toward the target range.
            if ((angle > 180) && (angle < 340)) this.character.transform.RotateAround(this.hPivot.transform.position, Vector3.right, 1);
            // z is locked to startPos every frame, so the character cannot travel along the rail
            // during this step.
            this.character.transform.position = new Vector3(this.character.transform.position.x, this.character.transform.position.y, this.startPos.transform.position.z);
            // Done once pitch is strictly between 1 and 30 degrees. The trigger object is then
            // destroyed so it cannot fire again.
            if (this.completed())
            {
                //if the requirements are correct the player can complete the task and moves on from the manual tutorial
                this.alive = false;
                mainTutorial mainTut = (mainTutorial)this.mainTutorialObject.GetComponent("mainTutorial");
                mainTut.hideMessage();
                mainTut.pauseGame(false);
                Object.Destroy(this.gameObject);
            }
        }
    }
    public  void implement() {
        this.alive = true;
        this.pauseGame();
        mainTutorial mainTut = (mainTutorial)this.mainTutorialObject.GetComponent("mainTutorial");
        mainTut.changeMessage(this.message);
        Balance mscriptB = (Balance)this.mainScriptHolder.GetComponent("Balance");
        mscriptB.enabled = true;
    }
    public  void pauseGame() {
        mainTutorial mainTut = (mainTutorial)this.mainTutorialObject.GetComponent("mainTutorial");
        mainTut.pauseGame(true);
    }
    public  void OnCollisionEnter() {
        this.implement();
    }
    public  bool completed() {
        return (this.character.transform.eulerAngles.x > 1) && (this.character.transform.eulerAngles.x < 30);
    }
}
