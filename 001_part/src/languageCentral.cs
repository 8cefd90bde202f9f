using UnityEngine;

/* A script that defines a class to make objects. As this is attached as a component
to a game object, the code within is instantiate once a game object is created with this
as a component. Otherwise class is not instantiated */
[System.Serializable]
public class languageCentral : MonoBehaviour {
    //class variables need to be public so they can be accessed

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
