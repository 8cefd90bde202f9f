/*
 * Scrolls the scene by moving movementObject toward negative z at speed while not paused. Once
 * newResume has run, it also draws a pause/play toggle. Start slows time to timeSpeed and saves
 * speed in oldSpeed, so resume can restore it after setSpeed(0).
 */
using UnityEngine;
using System;

[Serializable()]
public class PlatformMovement : MonoBehaviour {
	
	public GameObject movementObject;
	public bool pause = true;
	public float speed = 1;
	public float loadPos = 5;
	public float timeSpeed = 0.5f;
	public float oldSpeed;
	public Texture2D pauseImage;
	public Texture2D playImage;
	public bool showGUI = false;
	
	public virtual void Start () {
		Time.timeScale = timeSpeed;
		oldSpeed = speed;
	}
	
	public virtual void Update () {
		if (!pause) movementObject.transform.Translate(0, 0, Time.deltaTime * speed * -1);//we could move the platform instead but this is not always safer because the valuse may differ to another objects values
	}
	
	public virtual void OnGUI () {
		if (showGUI) {
			Texture2D image = null;
			// While running, the button shows the pause image; while paused, it shows the play
			// image.
			if (!pause) image = pauseImage;
			else image = playImage;
			int size = Screen.width/13;
			int width = size;
			int height = width;
			if (GUI.Button(new Rect(Screen.width/2-width-50, 0, width, height), image)) pauseButtonOnClick();
		}
	}
	
	public virtual void pauseButtonOnClick () {
		pause = !pause;
		// A timeScale of 0 also makes Time.deltaTime zero. Unpausing sets the scale to 1, not back
		// to timeSpeed.
		if (pause) Time.timeScale = 0;
		else Time.timeScale = 1;
	}
	
	public virtual void setSpeed (float newSpeed) {
		speed = newSpeed;
	}
	
	public virtual void setPause (bool paused) {
		pause = paused;
	}
	
	public virtual void newResume () {
		setPause(false);
		showGUI = true;
	}
	
	public virtual void resume () {
		pause = false;
		setSpeed(oldSpeed);
	}
}
