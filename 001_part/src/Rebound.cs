using UnityEngine;

/// <summary>
/// Trampoline that shoves a "Player"-tagged body sideways along x and keeps it between the rail
/// limits taken from CharacterMovement.
/// </summary>
[System.Serializable]
public class Rebound : MonoBehaviour {

	public float reboundAmount;

	public  void Start () {
	
	}
	
	public  void Update () {
		//adds functionality for the trampolines on level 4
	}

	/// <summary>
	/// The first touch applies one shove.
	/// </summary>
	public  void OnCollisionEnter (Collision hit) {
		//whenever an object hits a trampoline on level 4
		performRebound(hit);

	}

	/// <summary>
	/// This fires on every physics step while contact lasts, so the shove repeats until the player
	/// leaves the trampoline.
	/// </summary>
	public  void OnCollisionStay (Collision hit) {
		//whenever an object stays in contact with a trampoline on lvl 4
		performRebound(hit);

	}

	public  void performRebound (Collision hit) {
		//accesses the functionality of the trampoline
		if(hit.gameObject.tag == "Player") {
			//checks if the current object hitting the trampoline is a player
			float playerCompensation = Input.GetAxis("Horizontal") * -1 / 1.8f;
			//compensating for the players own movement
			float reboundPosition = reboundAmount;
			// A player left of the trampoline centre is pushed further left, and one at or right
			// of it is pushed right.
			if(hit.gameObject.transform.position.x < transform.position.x) {
				//seeing which direction to launch the player
				reboundPosition *= -1;
			}
			// The player is looked up again by tag instead of using hit.gameObject. Only its rail
			// limits are read from it.
			CharacterMovement characterS = (CharacterMovement)GameObject.FindGameObjectWithTag("Player").GetComponent("CharacterMovement");
			//accessing the character movement thru the tag
			float maxRailPosition = characterS.getMax();
			//getting the bounderies of the stage so the player doesnt fall off the rail
			float minRailPosition = characterS.getMin();
			//canceling the position if its going to be too far off the rail
			if(hit.gameObject.transform.position.x + playerCompensation + reboundPosition > maxRailPosition) {
				//too close to one end
				hit.gameObject.transform.position = new Vector3(maxRailPosition, hit.gameObject.transform.position.y, hit.gameObject.transform.position.z);

			} else if (hit.gameObject.transform.position.x + playerCompensation + reboundPosition < minRailPosition) {

				//too close the other end
				hit.gameObject.transform.position = new Vector3(minRailPosition, hit.gameObject.transform.position.y, hit.gameObject.transform.position.z);

			} else {


					//applies proper ammt of rebound
				hit.gameObject.transform.position = new Vector3(hit.gameObject.transform.position.x + (playerCompensation + reboundPosition), hit.gameObject.transform.position.y, hit.gameObject.transform.position.z);
			}
		}
	}

	/// <summary>
	/// The trampoline stores the new amount as given. Its sign is ignored because direction comes
	/// from which side the player is on.
	/// </summary>
	public  void setReboundAmount (float newAmount) {
		//the script gets the amount from the lvl4 script
		reboundAmount = newAmount;
		
	}

}
