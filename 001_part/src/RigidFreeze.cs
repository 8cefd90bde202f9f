using UnityEngine;
/// <summary>
/// Each frame the object is placed at origPos from the "Character"-tagged object, so it moves with
/// the character. It needs an object with that tag in the scene.
/// </summary>
[System.Serializable]
public class RigidFreeze : MonoBehaviour {
    //the bock used to keep the sky freezing in place
	public Vector3 origPos;

	// Use this for initialization
	public  void Start () {
	
	}
	
	// Update is called once per frame
	public  void Update () {

        //just keeps the sky in position by keeping the cam
        transform.position = origPos + GameObject.FindGameObjectWithTag("Character").transform.position;
	
	}


}
