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
		int width = (int)Screen.width / 4;
		int height = (int)Screen.height / 14;
		int x = (int)Screen.width - width;
		// Font size follows the smaller of height/25 and width/5, so it scales on tall and wide
		// screens alike.
		this.scoreGUISkin.customStyles[(int)1].fontSize = (int)Mathf.Min(Screen.height / 25, Screen.width / 5);
		scoreAccomplishments acs = (scoreAccomplishments)this.GetComponent("scoreAccomplishments");
		highScore scr = (highScore)this.GetComponent("highScore");
		GUI.Label(new Rect((float)x, (float)y, (float)width, (float)height), RuntimeServices.op_Addition("Score Goal: ", acs.getNextGoal()), "mainScore");
		// High score sits four label slots below the goal, each slot being the label height plus a
		// 10-pixel gap.
		y = (int)(10 + (height + 10) * 4);
		// Shown with two decimals via F2.
		GUI.Label(new Rect((float)x, (float)y, (float)width, (float)height), RuntimeServices.op_Addition("High Score: ", scr.getHighScore().ToString("F2")), "mainScore");
	}

	public virtual void displayAd(Texture2D msg)
	{
	}

	public virtual void Main()
	{
	}
}
