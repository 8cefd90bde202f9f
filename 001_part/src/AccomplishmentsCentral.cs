/*
 * Each GUI pass, draws two labels in the rightmost quarter of the screen. The first is the next
 * score goal from a sibling scoreAccomplishments component, and the second is the high score from
 * a sibling highScore component, shown to two decimals.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class AccomplishmentsCentral : MonoBehaviour
{
	public GUISkin scoreGUISkin;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnGUI()
	{
		GUI.skin = this.scoreGUISkin;
		int y = 10;
		GUI.skin = this.scoreGUISkin;
		int width = Screen.width / 4;
		int height = Screen.height / 14;
		int x = Screen.width - width;
		// The label font size follows the smaller of height/25 and width/5, so on most screens the
		// height sets it.
		this.scoreGUISkin.customStyles[1].fontSize = Mathf.Min(Screen.height / 25, Screen.width / 5);
		scoreAccomplishments acs = (scoreAccomplishments)this.GetComponent("scoreAccomplishments");
		highScore scr = (highScore)this.GetComponent("highScore");
		GUI.Label(new Rect(x, y, width, height), RuntimeServices.op_Addition("Score Goal: ", acs.getNextGoal()), "mainScore");
		// Places the second label four rows below the first. With a 700-pixel-tall screen, height
		// is 50, so y becomes 10 + 60 * 4 = 250.
		y = 10 + (height + 10) * 4;
		GUI.Label(new Rect(x, y, width, height), RuntimeServices.op_Addition("High Score: ", scr.getHighScore().ToString("F2")), "mainScore");
	}

	public virtual void displayAd(Texture2D msg)
	{
	}

	public virtual void Main()
	{
	}
}
