using UnityEngine;
using System;

/// <summary>
/// Persists across scene loads via DontDestroyOnLoad, so the tutorial overlay survives the switch
/// into the play scene and is switched back on by MainMenu before loading.
/// </summary>
[Serializable()]
public class LoadScript : MonoBehaviour {
	
	public GUISkin mainSkin;
	public string headingText;
	public Texture2D[] images;
	public string[] labels; 
	public GUIStyle bgStyle;
	public Texture2D backGroundBG;
	public Texture2D tutorialImage;
	
	public virtual void Start () {
	}
	
	public virtual void Update () {
	}
	
	public virtual void Awake () {
		DontDestroyOnLoad(transform.gameObject);
	}
	
	public virtual void OnGUI () {
		GUI.skin = mainSkin;
		for (int i = 0; i < mainSkin.customStyles.Length; i++) 
		mainSkin.customStyles[i].fontSize = (Screen.height / 20);//apply a screen-relative font size to every custom style
		bgStyle.normal.background = backGroundBG;
		// Full-screen backdrop drawn first; IMGUI paints in call order, so everything after sits
		// on top of it.
		GUI.Label(new Rect(0, 0, Screen.width, Screen.height), string.Empty, bgStyle);
		Vector2 headerSize = new Vector2(Screen.width, 50);
		GUI.Label(new Rect(0, 0, headerSize.x, headerSize.y), headingText, "mainHeading");
		Vector2 buttonSize = new Vector2(Screen.width / 3, Screen.height / 10);
		Vector2 buttonPos = new Vector2(Screen.width / 2 - buttonSize.x / 2, Screen.height - buttonSize.y);
		if (GUI.Button(new Rect(buttonPos.x, buttonPos.y, buttonSize.x, buttonSize.y), "Play", "donebutton")) doneClicked();
		// The tutorial image is drawn over the whole screen after the Play button, so it paints
		// over that button area too.
		GUI.Label(new Rect(0, 0, Screen.width, Screen.height), tutorialImage);
		int numImages = 1;//maually set number of images. This makes it easier to keep track of and swap new images in future if there are any new images.
		for (int i = 0; i < numImages; i++) {//loop through display for each image encuring that images and labels are evenly spaced and scaled
			// With a 720 high screen, a 50 header and a 72 button, the single image gets 598 of
			// height.
			Vector2 imageSize = new Vector2(Screen.width, (Screen.height - headerSize.y - buttonSize.y) / numImages);//width equal screen width. height equal screen height minus any height you have unscalable like headings, then split based on number of images
			Vector2 position = new Vector2(0, headerSize.y + i * imageSize.y);//position is scaled down based on who way down. e.g. position of element 0 = 0, position of element 3 = headersize + (3 * imageSize.y);
			GUI.Label(new Rect(position.x, position.y, imageSize.x, imageSize.y), images[i]);  //draw image in split area.
			Vector2 standardLableSize = new Vector2(imageSize.x, imageSize.y);//label is an objective size based on the image ie can also be scaled.
			Vector2 lablePosition = new Vector2(Screen.width / 2 - standardLableSize.x / 2, position.y);
		}
	}
	
	/// <summary>
	/// Restores normal time, unpauses the platform and shows its pause button, then disables this
	/// overlay so OnGUI stops drawing it.
	/// </summary>
	public virtual void doneClicked () {
		Time.timeScale = 1;
		// Throws if no object tagged MainScriptController exists in the loaded scene.
		PlatformMovement move = (PlatformMovement)GameObject.FindWithTag("MainScriptController").GetComponent("PlatformMovement");
		move.newResume();
		enabled = false;
	}
}
