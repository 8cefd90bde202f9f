using UnityEngine;

//class that handles all the tutorial stuff
[System.Serializable]
public class tutorial : MonoBehaviour {
    //the current step, add steps in teach steps functions
    public int step;

    //the style of the text
    public GUISkin theSkin;

    //the character object to keep track of the char's position
    public GameObject charObj;

    //true = show heading and finish step; when the child logic is done to display text and stuff
    public bool showStepPassed;

    //the text to show on how to use the tilting function
    public string tiltText;

    //the text to display on where on the screen to move the tilt
    public string moveHere;

    //stores the picture to feed into the window so that the heading can be omitted from that window base and be displayed better
    public Texture2D tiltPic;

    //the current part of the jump lesson
    public int jumpStep;

    //the character whose position and jumping are checked
    public GameObject charObject;

    //the x position the character has to pass on the right
    public float rightGoal;

    //the x position the character has to pass on the left
    public float leftGoal;

    //true = the right goal has been reached
    public bool rightReached;

    //true = the left goal has been reached
    public bool leftReached;

    //constructor for default
    public tutorial() {
        // The default instruction texts can be overridden in the inspector.
        tiltText = "Tilt your device to move";
        moveHere = "Move Here";
    }

    //Use this for initialization
    public virtual void Start() {
    }

    //process the step and init the animation
    public virtual void processStep ( object newStep ) {
        //if the new step was done and it is time to move on
        if (Boo.Lang.Runtime.RuntimeServices.ToBool(newStep)) {
            //increment the step number up one
            step++;

            //show that the step was complete
            showStepPassed = true;
        }
    }

    //GUI code
    public virtual void OnGUI() {
        //use the current skin to control the numbers
        GUI.skin = theSkin;

        //check if the window is open or not
        if (showStepPassed) {
            //show the passed step dialog
            showStepPassedScreen();
        } else {
            //check which instruction screen is needed
            switch (step) {
                // Step 0 is the tilt lesson and step 1 the jump lesson; any other step shows
                // nothing.
                case 0:
                    //instructions for moving with tilt
                    teachMoveGUI();
                    // While the step-passed panel is showing, no lesson is drawn.
                    break;
                case 1:
                    //instructions for jumping on the tilty thing (skateboard in the actual game)
                    teachJumpGUI();
                    break;
                default:
                    // Once step goes past 1, this method only shows the passed panel.
                    break;
            }
        }
    }

    //show the display when an achievement is made
    public virtual void showStepPassedScreen () {
        //store the amount to devide by to show how big to make things
        int subBoardSizeAmount = 2;

        //take the subBoardSizeAmount and use it with the Screens width to calculate the width and height dynamically
        Vector2 subBoardSize = new Vector2(Screen.width / subBoardSizeAmount, Screen.height / subBoardSizeAmount);

        //show a label with pic background telling that the user has completed a step in the tutorial section
        GUI.Label(new Rect(centerW((int)subBoardSize.x), centerH((int)subBoardSize.y), subBoardSize.x, subBoardSize.y), "Step Complete", "stepPassed");

        //explain how to continue
        if (GUI.Button(new Rect(centerW((int)(subBoardSize.x / 1.5f)), centerH((int)subBoardSize.y) + subBoardSize.y - subBoardSize.y / 3, subBoardSize.x / 1.5f, subBoardSize.y / 3), "Continue")) {
            //hide if clicked
            showStepPassed = false;
        }
    }

    //make a label / button / window start on this pixel; x value / 2 gets the center width pixel; then - width / 2 subtracts what is left over half of the location go to the left and right from; - width / 2 makes the left point center on the desired pixel too as both halfs would be there, instead they are removed by this offset
    public virtual int centerW ( int cWidth ) {
        // This returns the left edge that centres a box of the given width. For example, width 400
        // on an 1280-pixel screen gives 440.
        return ((Screen.width / 2) - (cWidth / 2));
    }

    //does the same as centerW() but with height
    public virtual int centerH ( int cHeight ) {
        // Integer division can leave the result one pixel off centre when the sizes are odd.
        return ((Screen.height / 2) - (cHeight / 2));
    }

    //shows a bar over top of the screen that describes how the user uses the tilt function
    public virtual void teachMoveGUI () {
        //show the label at the top of the screen
        GUI.Label(new Rect(0, 0, Screen.width, (Screen.height / 9)), tiltText, "headingInstruction");

        //shows the picture of the device tilting
        GUI.Label(new Rect(((Screen.width / 2) - (Screen.height / 5)), ((Screen.height / 9) - 5), Screen.width, (Screen.height / 5)), tiltPic);

        //show where to go left and right with buttons
        //buttons stuff

        //figure out button size for both
        int buttonWidth = (Screen.width / 5);

        //show over in the center; only show tips on the not completed side; have to do this because the tutorial doesnt move into position if shown
        if (!leftReached) {
            // Each side's hint disappears separately once that side's goal has been reached.
            GUI.Label(new Rect(0, (Screen.height / 2), buttonWidth, (Screen.height / 5)), moveHere, "leftMove");
        }

        //show over in the center; only show tips on the not completed side; have to do this because the tutorial doesnt move into position if shown
        if (!rightReached) {
            // The hint is placed flush with the right edge of the screen.
            GUI.Label(new Rect((Screen.width - buttonWidth), (Screen.height / 2), buttonWidth, (Screen.height / 5)), moveHere, "rightMove");
        }
    }

    //Update is called once per frame
    public virtual void Update() {
        //process the step
        switch (step) {
            case 0:
                // teachMove runs every frame and advances step only once both goals are reached;
                // the reached flags are never cleared.
                processStep(teachMove());
                break;
            case 1:
                teachJump();
                break;
            default:
                break;
        }
    }

    //the jump lesson is passed once the jump is done
    public virtual void teachJump () {
        processStep(jumpStep == 1);
    }

    //shows a bar over top of the screen that describes how the user uses the jump function; was not properly implemented due to most tutorial teaches on touch of screen nor button push from editor
    public virtual void teachJumpGUI () {
        //if should teach how to press
        if (jumpStep == 0) {
            //the first layer to be taught; how to and where to click to make a jump
            string text = "Press the jump button to jump";

            //show the label at the top of the screen
            GUI.Label(new Rect(0, 0, Screen.width, (Screen.height / 9)), text, "headingInstruction");

            //show the label at the top of the screen
            GUI.Label(new Rect(0, 0, Screen.width, (Screen.height / 9)), text, "headingInstruction");

            //wait until they actually jump to move forward
            CharacterMovement charMove = (CharacterMovement)charObject.GetComponent("CharacterMovement");

            //if the player has jumped
            if (charMove.getJumping()) {
                //go to next step
                jumpStep = 1;
            }
        }
    }

    //takes the input from the touch surface to move the character back and forth
    public virtual bool teachMove () {
        //process for right
        if (!rightReached) {
            //if the character has a x position greater than the static goal
            rightReached = (charObject.transform.position.x > rightGoal);
        }

        //same for left
        if (!leftReached) {
            //if the character has a x position greater than the static goal (greater when going left because of 0 to -9) (<)
            leftReached = (charObject.transform.position.x < leftGoal);
        }

        //return whether they reached
        return (rightReached && leftReached);
    }

    //Run only once
    public virtual void Main() {
    }
}
