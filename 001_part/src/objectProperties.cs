using UnityEngine;

/* A script that defines a class to make objects. As this is attached as a component
to a game object, the code within is instantiate once a game object is created with this
as a component. Otherwise class is not instantiated */
[System.Serializable]
public class objectProperties : MonoBehaviour {
    //saves how wide the object is from the center point
    public float zSize;

    //constructor
    public objectProperties() {
        // The default half-width is 1 unit in z; it can be overridden per object in the inspector.
        zSize = 1;
    }

    //returns the zSize
    public virtual float getZSize () {
        // Because zSize is measured from the centre, the full z extent is twice this value.
        return zSize;
    }

    /* Start is called before the first run of Update(), a better constructor that isnt
    required for a class but is useful as this class is attached to a gameObject */
    public virtual void Start() {
    }

    /* Update called once per frame; used here because basic functions wont need
    to be run more than once per frame */
    public virtual void Update() {
    }

    //Run only once
    public virtual void Main() {
    }
}
