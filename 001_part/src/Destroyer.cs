using UnityEngine;

[System.Serializable]
public class Destroyer : MonoBehaviour {
	//instance variables
	public GameObject MainScriptHolder;
	
	public void Start () {
	}
	
	public void Update () {
	}
	
	//default function for when a collision with the destroyer happens
	public void OnCollisionEnter (Collision theCollision){
		if(theCollision.gameObject.name == "DestroyTrigger"){
			destroyObject(theCollision.gameObject);
		}
	}
	
	//handles the destroying of certain board pieces
	public void destroyObject (GameObject theObject) {
		//we want there to always be one more board then there are
		//in the array
		
		//call function to place more random objects
		RandomObjects script2 = (RandomObjects)MainScriptHolder.GetComponent("RandomObjects");
		// New pieces are placed before the old one is removed, keeping track ahead of the player.
		script2.placeRandomObjects();
		
		//delete the oldest object
		Destroy(theObject.transform.parent.gameObject);
	}
}
