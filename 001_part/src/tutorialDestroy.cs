using UnityEngine;
/// <summary>
/// Destroys whatever collides with this object, of any tag, including the player.
/// </summary>
[System.Serializable]
public class tutorialDestroy : MonoBehaviour {
    //script only exists to delete the skysection used in the tutorial lvl
	public  void Start () {
	
	}
	
	// Update is called once per frame
	public  void Update () {
	
	}
    public  void OnCollisionEnter(Collision col) {
        Object.Destroy(col.gameObject);
    }
}
