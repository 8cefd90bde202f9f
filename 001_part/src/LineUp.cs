using UnityEngine;
[System.Serializable]
public class LineUp : MonoBehaviour {
    //the script makes an object line up from the center of the rail
	public  void Start () {
	
	}
	
	// Update is called once per frame
	public  void Update () {
	
	}
}
