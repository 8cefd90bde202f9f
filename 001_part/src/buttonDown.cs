using UnityEngine;

//class used to dictate whether primary and right buttons are being held down
[System.Serializable]
public class buttonDown : MonoBehaviour {
    //stores whether the primary mouse button has been pressed; from down to up
    public bool isLMPDown;

    //the range that the mouse can be off from the y pos before the button is undetected by the player
    public int mouseYSize;

    //true = override cant be pressed because already had said input
    public bool tutorial;

    //true = dont allow input from keyboard as has already had said input
    public bool alreadyPressed;

    //constructor
    public buttonDown() {
        // 50 pixels is the default downward offset used for the vertical hit test in
        // getButtonDown.
        mouseYSize = 50;
    }

    //as soon as the class is created
    public virtual void Start() {
    }

    //per frame
    public virtual void Update() {
        //check if left mouse button has been clicked or released, 0 = left mouse button
        if (Input.GetMouseButtonDown(0)) {
            //mouse pressed
            isLMPDown = true;
        } else {
            // A press and a release are never both seen in the same frame, because the press is
            // checked first.
            if (Input.GetMouseButtonUp(0)) {
                //mouse released
                isLMPDown = false;
            }
        }
    }

    //check if the mouse was clicked in a given area or if it is being held down
    public virtual bool getButtonDown ( int xPos , int yPos , int xSize , int ySize ) {
        //check if the button wasnt press but should show through tutorial or keyboard input
        if (tutorial && alreadyPressed) {
            // Once tutorial is set and a press has been recorded, every call returns true no
            // matter where the mouse is.
            return true;
        }

        //selfMade
        if (Input.mousePosition.x > xPos) {
            if (Input.mousePosition.x < xPos + xSize) {
                // Input.mousePosition has y = 0 at the bottom edge. The accepted band runs from
                // yPos - ySize - mouseYSize + 3 to yPos - mouseYSize, both ends excluded. For
                // example, yPos 300, ySize 100 and mouseYSize 50 accept y between 153 and 250.
                if (Input.mousePosition.y < yPos - mouseYSize && Input.mousePosition.y > yPos - ySize - mouseYSize + 3) {
                    //for tutorial to show that they are actually clicking; cant click what isnt shown
                    //cant have in the same loop because tutorial will activate with the actual button so have to show and then lock on
                    if (isLMPDown) {
                        // alreadyPressed is never cleared here, so together with tutorial it keeps
                        // getButtonDown returning true.
                        alreadyPressed = true;
                    }

                    //return if they are in fact clicking it correctly
                    return isLMPDown;
                }
            }
        }

        // The x-range test also excludes both edges, so a pointer exactly on xPos or xPos + xSize
        // counts as a miss.
        return false;
    }

    //Run only once
    public virtual void Main() {
    }
}
