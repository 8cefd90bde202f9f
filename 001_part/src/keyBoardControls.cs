using UnityEngine;

//a class to handle keyboard controls for ease of debugging and use on computers
[System.Serializable]
public class keyBoardControls : MonoBehaviour {
    //the main script holder
    public GameObject main;

    //the character object
    public GameObject charObj;

    //balance variables to disable certain types of balance
    public float hBal;
    /// <summary>
    /// hBal and vBal are not read anywhere in this class.
    /// </summary>
    public float vBal;

    //Use this for initialization
    public virtual void Start() {
    }

    //Update is called once per frame
    public virtual void Update () {
        //call all the listening functions
        grindButtons();
        // Call order within a frame is grind, flip, manual, then balance; each handler looks up
        // its component again every frame.
        flipTrickButtons();
        // Requires main to carry a Manual component; the J key only queues a manual and does not
        // start it directly.
        manualButtons();
        // Requires charObj to carry a Balance component; the lean keys only act while the matching
        // balance flag is on.
        balance();
    }

    //manages the keys that control the horizontal and vertical balance using keyboard controls
    public virtual void balance () {
        //fetch the balance script connected to char obj (player)
        Balance charObjBalanceScript = (Balance)charObj.GetComponent(typeof(Balance));

        //if testing the horizontal balance
        if (charObjBalanceScript.horizontalBalance) {
            //if A pressed, lean left
            if (Input.GetKeyDown("a")) {
                //activate the rotation and make all other balance scripts (mobile) be affected; true
                charObjBalanceScript.HexternalRotate(200);
                // This log prints horizontalBalance even in the vertical branch below.
                Debug.Log("asdf" + charObjBalanceScript.horizontalBalance);
            }

            //if D pressed, lean right
            if (Input.GetKeyDown("d")) {
                //activate the rotation and make all other balance scripts (mobile) be affected; true
                charObjBalanceScript.HexternalRotate(-200);
            }
        }

        //if testing vertical balance
        if (charObjBalanceScript.verticalBalance) {
            //if W pressed, Lean forward
            if (Input.GetKeyDown("w")) {
                //activate the rotation and make all other balance scripts (mobile) be affected; true
                charObjBalanceScript.VexternalRotate(200);
                // This line logs the horizontal flag, not the vertical one.
                Debug.Log("asdf" + charObjBalanceScript.horizontalBalance);
            }

            //if S pressed, lean backwards
            if (Input.GetKeyDown("s")) {
                //activate the rotation and make all other balance scripts (mobile) be affected; true
                charObjBalanceScript.VexternalRotate(-200);
            }
        }
    }

    //checks if tricks with manaul should trigger
    public virtual void manualButtons () {
        //get Manaul script for trick triggers
        Manual manualScript = (Manual)main.GetComponent("Manual");

        //if triggered on pc
        if (Input.GetKeyDown("j")) {
            //trigger manaul
            manualScript.manualQued = true;
        }
    }

    //checks if flip trick should be triggered
    public virtual void flipTrickButtons () {
        //get the flip trick script for trick triggers
        FlipTrick spinScript = (FlipTrick)main.GetComponent("FlipTrick");

        //if should trigger on pc
        if (Input.GetKeyDown("l")) {
            // Fires once per L keypress, because GetKeyDown is true only in the frame the key goes
            // down.
            spinScript.activateFlipTrick();
        }
    }

    //check if should trigger grind
    public virtual void grindButtons () {
        //fetch grind script for trick triggers
        Grind grindScript = (Grind)main.GetComponent("Grind");

        //if grind trick should be triggered
        if (Input.GetKeyDown("i")) {
            // The grind stays pressed from key-down until the matching key-up, mirroring a held
            // button.
            grindScript.setGrindPressed(true);
        }
        if (Input.GetKeyUp("i")) {
            // If the key is released while this component is disabled, the pressed state is never
            // cleared.
            grindScript.setGrindPressed(false);
        }
    }

    //Run only once
    public virtual void Main() {
    }
}
