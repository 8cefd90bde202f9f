using UnityEngine;

//a class that will spin game objects in a circle for a while
[System.Serializable]
public class rotateTest : MonoBehaviour {
    //the point that the object should rotate around
    public GameObject rotatePoint;

    //Use this for initialization
    public virtual void Start() {
    }

    //Update is called once per frame
    public virtual void Update() {
        //rotate the game object around the rotate point 20 degrees every second
        transform.RotateAround(rotatePoint.transform.position, Vector3.forward, 20 * Time.deltaTime);
    }

    //Run only once
    public virtual void Main() {
    }
}
