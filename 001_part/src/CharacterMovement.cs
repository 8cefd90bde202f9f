using UnityEngine;

[System.Serializable]
public class CharacterMovement : MonoBehaviour {
	//Main controls if player will move left or right
	public float leftPos = -3;
	public float rightPos = 3;
	//middle pos based on the x position of the transform on start 
		//- allows for levels banking right or left by changing the start
		//postion on the board
	public float middlePos;
	public int currentPos = 0;
	
	//controls speed of character
	public int speed;
	public float zPos;
	public float yPos;

	//the two dependent game objects that move with the player
	public GameObject characterObject;
	
	//jump stuff gets an animation and script
	public AnimationClip jumpAnimation;
	public GameObject board;
	public AnimationClip boardJumpAnim;
	//jumpBool is key to following the surface
	public GameObject jumpBool;

	//grounded allows player to grind and play
	public bool grounded;
	 
	 public float origPos;
	 public bool isJumping;
	 public float timeJumping = 0;
	 public float jumpTime = 2.1f;
	  
	 public Vector3 startPos;
	 
	 //max/min allow player to look around
	 public float max = 4;
	 public float min = -4;

	 //idle animation
	 public AnimationClip idleAnim;
	 public AnimationClip boardIdleAnim;

	 public bool railing = false;

	 //player buttons
	 public GUISkin playerButtons;

	 //should the character freeze when grounded
	 public bool freeze;

	 //Should the player be able to jump?
	 //Necessary in several missions
	 public bool canJump = true;
	 //Can the players character freeze - use initially
	 //False for Manual Mission
	 public bool canFreeze = true;

	 //acceleration info
	 public float ac = 0.0f;
	 
     //handle zposition issue
     public GameObject charZPosObj;
     
     public Texture2D jumpImage;

	 public void setCanFreeze(object newVal) {
		 canFreeze = (bool)newVal;
	 }

	public void toLeftPos() {
		Vector3 pos = transform.position;
		pos.x = leftPos;		//Left
		transform.position = pos;
	}
	 
	public void toMiddlePos() {												//Middle
		Vector3 pos = transform.position;
		pos.x = middlePos;
		transform.position = pos;
	}
	
	public void toRightPos() {												//Right
		Vector3 pos = transform.position;
		pos.x = rightPos;
		transform.position = pos;
	}
	
	public void Start () {
	}

	public void setSpeed(int newSpeed) {
		speed = newSpeed;
	}

	public void fling() {
		float ac = transform.eulerAngles.y;

		if (transform.eulerAngles.y > 180 ) {
				ac = transform.eulerAngles.y - 360;
			}


		//can't basically get over the max and min
		//anything less than one allows for super funky movements
		//have to keep player on the boards at all times
		Vector3 pos;

		// Lean is the yaw mapped to -180..180, so 350 degrees becomes -10; the target x is half of
		// it, e.g. x 1 with yaw 10 aims for 6, which is past max 4.
		if (transform.position.x + .5f*ac < max && transform.position.x + .5f*ac > min) {
			// Lerp with t = deltaTime only moves a small fraction of the way each frame, so the
			// drift toward the target is gradual and never overshoots.
			float newX = Mathf.Lerp(transform.position.x, transform.position.x + .5f*ac, Time.deltaTime * 1);
			pos = transform.position;
			pos.x = newX;
			transform.position = pos;
		} else { 
			if (transform.position.x + .5f*ac > max) {
				float newX = Mathf.Lerp(transform.position.x, max, Time.deltaTime * 1);
				pos = transform.position;
				pos.x = newX;
				transform.position = pos;
				} else {
					float newX = Mathf.Lerp(transform.position.x, min, Time.deltaTime * 1);
					pos = transform.position;
					pos.x = newX;
					transform.position = pos;
				}
			}	

		// Second pass pulls x back in if it already sits outside max/min, which the first block
		// alone would not correct.
		if (transform.position.x > max) {
			float newX = Mathf.Lerp(transform.position.x, max, Time.deltaTime * 1);
			pos = transform.position;
			pos.x = newX;
			transform.position = pos;
		} else if (transform.position.x < min) {
			float newX = Mathf.Lerp(transform.position.x, min, Time.deltaTime * 1);
			pos = transform.position;
			pos.x = newX;
			transform.position = pos;
		}
	}
	 
	public void setCanJump(object newVal) {
		//called from laserMission to allow for
		//them to turn jump off in ny Mission
		canJump = (bool)newVal;
	}
	 
	public void Update () {

		float xpos = characterObject.transform.position.x;
		Vector3 camPos = Camera.main.transform.position;
		camPos.x = xpos;
		Camera.main.transform.position = camPos;

		//next line freezes the rigidbody 
		//of the character until told
		//so it doesn't bounce off level
		Grind grind = (Grind)GameObject.FindWithTag("MainScriptController").GetComponent("Grind");
		bool grindPressed = grind.getGrindPressed();

		// Constraints are only ever set here, never cleared in this class, so grinding or
		// disabling freeze is what keeps the body free to move.
		if (grindPressed == false && canFreeze == true) {
			this.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
		}
		 
		 //methods for mega boards as well 
		 if (grounded == true && grindPressed == false && freeze == false) {
		
			float dirX = Input.GetAxis("Horizontal") * Time.deltaTime * speed;
		
		// A keyboard step that would leave the max/min band is dropped entirely rather than
		// clamped.
		if (transform.position.x + dirX < max && transform.position.x + dirX > min ) {
				Vector3 pos = transform.position;
				pos.x = transform.position.x + dirX;
				transform.position = pos;
			}
		// Accel also translates the transform, so tilt moves the player as well as setting the yaw
		// below.
		ac = Accel();

		float tiltScale = 0.0f;
			// Right tilt is scaled twice as hard as left: ac 0.1 gives 25 degrees, ac -0.1 gives
			// -12.5.
			if (ac > 0) {
				tiltScale = 250;
			} else {
				tiltScale = 125;
			}
			
			Vector3 angles = transform.eulerAngles;
			// Small tilts in the -0.02..0.03 band snap to straight so sensor noise does not wobble
			// the rider.
			if (ac <= .03f && ac >= 0) {
				angles.y = 0;		//straight
			} else if (ac < 0 && ac > -.02f) {
				angles.y = 0;
			} else {
				angles.y = ac*tiltScale;
			}
			transform.eulerAngles = angles;
			
			//boundary checking on what you can sway
			if (transform.eulerAngles.y > 25 && transform.eulerAngles.y <= 180) {
				angles = transform.eulerAngles;
				angles.y = 25;
				transform.eulerAngles = angles;
			} else if (transform.eulerAngles.y < 345 && transform.eulerAngles.y > 180) {
				angles = transform.eulerAngles;
				angles.y = -15;
				transform.eulerAngles = angles;
			}
			
			// Z is copied from charZPosObj every grounded frame so the player stays in line with
			// it.
			float cz = charZPosObj.transform.position.z;
			Vector3 zPosVec = transform.position;
			zPosVec.z = cz;
			transform.position = zPosVec;

		} else if (grounded == false) {
			 fling();
		}

		//event for Keyboard Jump
		if (Input.GetKeyDown("space")) {
			jump();
		}
		
		if (isJumping == true) {
			// Each frame rises a deltaTime*10 share of 2.5 units above the current height until
			// jumpTime has passed.
			float newY = Mathf.Lerp(transform.position.y, transform.position.y + 2.5f, Time.deltaTime * (10));
			Vector3 jumpPos = transform.position;
	    	jumpPos.y = newY;
	    	transform.position = jumpPos;
	    	timeJumping = timeJumping + Time.deltaTime;
	    	
	    	// jump() sets jumpTime to 0.15 s; flip tricks pass their own jumpTime.
	    	if (timeJumping > jumpTime) {
				isJumping = false;
				timeJumping = 0;
			}
	    }
	}
	 
	public void setFreeze(bool toFreeze) {
		freeze = toFreeze;
	}

	public void setRailing(bool railVal) {
		railing = railVal;
	}
	
	public float Accel () {
	    //get acceleration and do math with it to get lean amount
	    Vector3 accel = Vector3.zero;
		accel.x= Input.acceleration.x;
		// Only x is read, so normalising just caps it at magnitude 1.
		if (accel.sqrMagnitude >1)
			accel.Normalize();

		accel *= Time.deltaTime;

		transform.Translate(accel * speed * 4);
		// Return value is in the same units that were translated, and Update feeds it straight
		// into the yaw.
		return (accel.x * speed * 4);
	}

	public void jump() {
		//only allow jumping while grounded, trying this for grinds for now
		if (grounded == true || railing == true) {
			//play animation for jump and set bool
			characterObject.GetComponent<Animation>().Play(jumpAnimation.name);
			board.GetComponent<Animation>().Play(boardJumpAnim.name);
			jumpNoAnim(.15f);
		}		
	}
	
	public void jumpNoAnim(float newJumpTime) {
		if (grounded == true || railing == true) {
			//play animation for jump and set bool
			isJumping = true;
			jumpTime = newJumpTime;
			
			GameObject script = GameObject.FindWithTag("MainScriptController");
			// A new jump always ends manualing and re-enables grinding.
			Manual manualScript = (Manual)script.GetComponent("Manual");
			manualScript.setManualingFalse();
			
			//also allow the character to grind after a jump
			GameObject script2 = GameObject.FindWithTag("MainScriptController");
			Grind grindScript = (Grind)script2.GetComponent("Grind");
			grindScript.setGrindEnabled(true);
		}
	}
	
	//touching the ground - this is important to figure out for
	//if they can grind, where s/he is, etc

	public void OnCollisionEnter (Collision theCollision){	/* THIS IS THE BASIC ONE FOR ALL THE RAMPS */
		if(theCollision.gameObject.name == "Floor" && canFreeze == true){
			Grind grindScript = (Grind)GameObject.FindWithTag("MainScriptController").GetComponent("Grind");
			grindScript.setGrindPressed(false);
			// Pitch at or above 330 is left alone and skips the combo handling and angle reset.
			if (transform.eulerAngles.x >= 330) {
				//is just in the Yell Loop, stay turned
			} else {
				// Lerp clamps t to 1, so t 5 sets the angle straight to 0.
				float correctXAngle = Mathf.Lerp(transform.eulerAngles.x, 0, 5);
				Vector3 angles = transform.eulerAngles;
				angles.x = correctXAngle;
				transform.eulerAngles = angles;
	
				float correctYAngle = Mathf.Lerp(transform.eulerAngles.y, 0, 5);
				angles = transform.eulerAngles;
				angles.y = correctYAngle;
				transform.eulerAngles = angles;
				
				Manual manualScript = (Manual)GameObject.FindWithTag("MainScriptController").GetComponent("Manual");
				// A queued manual carries the combo on landing; otherwise the combo ends and the
				// score is checked.
				if (manualScript.quedManual()) {
					manualScript.setManualingTrue();
				} else {
				//pretty ugly, but necessary for endCombo outside a Combo
					endCombo();
				}
				
				// startPos is used as Euler angles here, not a position.
				transform.eulerAngles = startPos;
			}
			//alert flip trick script that is grounded
			FlipTrick flipTrick = (FlipTrick)GameObject.FindGameObjectWithTag("MainScriptController").GetComponent("FlipTrick");
			flipTrick.alertGrounded();
			
			grounded = true;
		}
	}
	
	//if not Manualing, reset combo to 0
	public void endCombo() {
		Manual manualScript = (Manual)GameObject.FindWithTag("MainScriptController").GetComponent("Manual");
		Score scoreScript = (Score)GameObject.FindWithTag("MainScriptController").GetComponent("Score");
		scoreScript.setMulti(0);
		manualScript.setManualingFalse();
		
		//check for a new highScore
		highScore highScoreScript = (highScore)GameObject.FindWithTag("MainScriptController").GetComponent("highScore");
		highScoreScript.checkNewScore(scoreScript.getScore());
		
	}

	public void OnCollisionStay (Collision theCollision){	/* THIS IS THE BASIC ONE FOR ALL THE RAMPS */
		// Grounded is set on any contact, not just the Floor, unlike OnCollisionEnter.
		grounded = true;
		if(theCollision.gameObject.name == "Floor"){
			Grind grindScript = (Grind)GameObject.FindWithTag("MainScriptController").GetComponent("Grind");
			grindScript.setGrindPressed(false);
			
			Manual manualScript = (Manual)GameObject.FindWithTag("MainScriptController").GetComponent("Manual");
			if (manualScript.quedManual()) {
				manualScript.setManualingTrue();
			}
		}

	}

	public void OnCollisionExit (){	/* THIS IS THE BASIC ONE FOR ALL THE RAMPS */
		
		// Leaving any collider marks the player airborne even if still touching another.
		grounded = false;
	}
	
	public void OnGUI() {
		GUI.skin = playerButtons;
		playerButtons.button.fontSize = Screen.height / 15;

 		if (canJump == true) {	
 			// Jump button sits one fifth of the width in from the right, at the same bottom row as
 			// the flip button.
 			if (GUI.Button(new Rect(Screen.width-Screen.width/20-(Screen.width/5)*1, Screen.height - Screen.height/5-Screen.height/20, Screen.width/5, Screen.height/5), jumpImage)) {
				jump();
			}
		}
	}
	
	public bool getIsJumping() {
		if (isJumping == true) {
			return true;
		} else {
			return false;
		}
	}
	
	public float getMax () {
		return max;
	}
	
	public float getMin () {
		return min;
	}
	
	public void reset() {
		Vector3 pos = transform.position;
		pos.x = 0;
		transform.position = pos;
		// Z is placed relative to the object tagged Base, which must exist when reset is called.
		float zPosition = GameObject.FindWithTag("Base").transform.position.z;
		pos = transform.position;
		pos.z = zPosition + zPos;
		transform.position = pos;
		pos = transform.position;
		pos.y = yPos;
		transform.position = pos;
		transform.eulerAngles = startPos;
		grounded = true;
		isJumping = false;
		canFreeze = true;
		timeJumping = 0;
		transform.eulerAngles = startPos;
		characterObject.GetComponent<Animation>().Play(idleAnim.name);
		board.GetComponent<Animation>().Play(boardIdleAnim.name);
	}
	
	public bool getJumping() {
		return isJumping;
	}
}
