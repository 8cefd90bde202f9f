using UnityEngine;

[System.Serializable]
public class FlipTrick : MonoBehaviour {
	//arrays of animations for character and board
	public AnimationClip [] charAnims;
	public AnimationClip [] boardAnims;	
	
	//important gameObjects
	//also public so declared in inspector
	public GameObject characterObject;
	public GameObject board;
	
	public bool vulnrable = false;
	//how long the jump up is set for
	public float jumpTime;
	
	//gui skins for texture based
	//buttons
	public GUISkin playerButtons;
	
	public float lastUpdate = 0.0f;
	public float vulnrableTime;
	
	public Texture2D flipTrickImage;
	
	public bool grounded = false;
	
	public void Start () {
	   characterObject = GameObject.FindGameObjectWithTag("AnimChar");
	   board = GameObject.FindGameObjectWithTag("Board");
	}


	//will turn off vulnrable after some delay
	public void Update () {
		// vulnrable clears vulnrableTime seconds after the last trick button press.
		if (Time.time - lastUpdate >= vulnrableTime) {
			vulnrable = false;
		} 
	}
	
	public bool getVulnrable() {
		return vulnrable;
	}
	
	public void OnGUI() {
		//draw buttons for ollie
		GUI.skin = playerButtons;
		playerButtons.button.fontSize = Screen.height / 15;
		
		if (GUI.Button(new Rect(Screen.width/20+(Screen.width/5), Screen.height - Screen.height/5-Screen.height/20, Screen.width/5, Screen.height/5), flipTrickImage)) {
			activateFlipTrick();
		}
	}
	
	public void activateFlipTrick() {
		CharacterMovement charMovement = (CharacterMovement)GameObject.FindGameObjectWithTag("Player").GetComponent("CharacterMovement");
	
		//mark vulnrable as false, then set an incremental
		//time we check back to see if we should still be vulnrable
		vulnrable = false;
		lastUpdate = Time.time;
		
		//can't activate if in the middle of a jump
		//need this boolean below as well to keep player from
		//ollieing in thin air
		if (charMovement.getIsJumping() == false) {
			jump();
			animate(0);
			addToMulti();
		}
		
		//needed to mark as vulnrable here so we can come back to 
		//this function in onCollisionEnter
		vulnrable = true;
	}
	
	public void alertGrounded() {
		// Landing while still vulnrable triggers a bail and clears the flag so it bails once.
		if (vulnrable) {
			vulnrable = false;
			bailCentral bailScript = (bailCentral)GetComponent("bailCentral");
			StartCoroutine(bailScript.bail());
		}
		
		grounded = true;
	}

	//function to call to jump when an ollie is activated
	public void jump() {
		CharacterMovement charMovement = (CharacterMovement)GameObject.FindGameObjectWithTag("Player").GetComponent("CharacterMovement");
		charMovement.jumpNoAnim(jumpTime);
	}
	
	public void animate(int animNum) {
		// Index animNum must be valid in both charAnims and boardAnims.
		characterObject.GetComponent<Animation>().Play(charAnims[animNum].name);
		board.GetComponent<Animation>().Play(boardAnims[animNum].name);
	}
	
	public void addToMulti() {
		Score script = (Score)GameObject.FindWithTag("MainScriptController").GetComponent("Score");
		script.addMulti(1);
	}
}
