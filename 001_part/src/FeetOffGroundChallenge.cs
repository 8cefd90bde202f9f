using UnityEngine;

[System.Serializable]
public class FeetOffGroundChallenge : MonoBehaviour {

	public float timeOffGround;
	public float timeLeft = 0;
	public float timeNeeded = 10;
	public bool off = false;
	
    // Use this for initialization
    public void Start()
    {
            
    }
    // Update is called once per frame
    public void Update()
    {
    	//check to see if the user is currently offthe ground
    	//and if not meeting to goal still
    	//means they are off ground
    	if (off == true) {
			// timeOffGround holds the current time while airborne, so the difference is seconds
			// since leaving the Floor.
			timeOffGround = Time.time;
			//timeLeft is set in onCollisionExit 
			//so if not within the time of the goal
			//then the challenge has been won
			if (timeOffGround - timeLeft >= timeNeeded) {
				// Keeps firing every frame once the goal is reached, for as long as the player
				// stays off.
				challengeWon();
			}
		}
    }
    
    //call when the challenge has been won
    public void challengeWon() {
    	Debug.Log("Keep Feet Off Ground Challenge: Victory");
    }
    
    public void OnCollisionEnter(Collision theCollision) {
    	if(theCollision.gameObject.name == "Floor"){
    		// Landing stops the timer; OnCollisionStay then zeroes it.
    		off = false;
  		}
    }
    
    public void OnCollisionStay(Collision theCollision) {
		if(theCollision.gameObject.name == "Floor"){
    		//reset values
    		timeLeft = 0;
    		timeOffGround = 0;
  		} 	
    }
    
    public void OnCollisionExit(Collision theCollision) {
    	if(theCollision.gameObject.name == "Floor"){
    		off = true;
    		timeLeft = Time.time;
  		}
    }
    
    

}
