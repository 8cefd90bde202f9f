using UnityEngine;

//class that handles all the tutorial stuff
[System.Serializable]
public class newTutorial : MonoBehaviour {
    //Run only once
    public virtual void Main() {
    }
}
