using UnityEngine;

/* main class that handles functions and interactions relating to conveyor belt */
[System.Serializable]
public class moveConveyorBelt : MonoBehaviour {
    //array of game objects representing the conveyor belt and all its tiles
    public GameObject[] tiles;

    //how far until the platform swaps positions with first one
    public float movementDistance;

    //how fast the platform moves
    public float speed;

    //the last position vector of a tile in the array
    public Vector3 lastPos;

    /* Use this for initialization*/
    public virtual void Start() {
    }

    /* Update is called once per frame */
    public virtual void Update () {
        //if the game is not paused/game over, keep the conveyor belt moving
        if (!isPaused()) {
            //start the movement of the belt
            moveTiles();
        }
    
        /* if the first tile has gone its distance behind the belt */
        if (checkTileEndPos()) {
            //update and end of tile array and pop off top one placing it to the end
            beltTiles();
        }
    }

    /* check if the platform has reached its end location */
    public virtual bool checkTileEndPos () {
        // Tile 0 has come movementDistance behind the belt's own z.
        return (tiles[0].transform.position.z <= transform.position.z - movementDistance);
    }

    /* check to see if the platful should be moving or not */
    public virtual bool isPaused () {
        // This always returns false, so moveTiles runs every frame.
        return false;
    }

    //update and end of tile array and pop off top one placing it to the end
    public virtual void beltTiles () {
        //testing
        Debug.Log("belt it");

        //create temp GO
        GameObject[] newArr = new GameObject[tiles.Length];

        //the one to move to end (off the far end of the line)
        //the value to change the targeted belt object's z value by
        float z = ((tiles[(tiles.Length - 1)].transform.position.z + lastPos.z));

        //store the current position
        Vector3 movePos = tiles[0].transform.position;

        //move the value of z into the desired pos
        movePos.z = z;

        //reset the position of the object
        tiles[0].transform.position = movePos;

        //shift all tiles up one
        int i = 0;
        while (i < tiles.Length) {
            newArr[i] = tiles[i];
            ++i;
        }

        //reset the entire array
        //shift all tiles up one
        int j = 0;
        while (j < (tiles.Length - 1)) {
            tiles[j] = newArr[(j + 1)];
            ++j;
        }

        //assign new array to block at the end
        tiles[(tiles.Length - 1)] = newArr[0];
    }

    //move the platform forward by its speed
    public virtual void moveTiles () {
        //move all tiles
        for (int i = 0; i < tiles.Length; i++) {
            // Tiles move toward negative z at speed units per second, independent of frame rate.
            // For example, speed 5 at 60 fps moves about 0.083 per frame.
            tiles[i].transform.Translate(0, 0, ((Time.deltaTime * speed) * -1));
        }
    }

    //Run only once
    public virtual void Main() {
    }
}
