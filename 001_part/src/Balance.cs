/*
 * Runs a tilt-balance minigame. Each frame, while horizontal or vertical balance is on, it adds
 * random wobble plus device tilt to a rotation and checks the resulting angle against limits. Tilt
 * is measured against the acceleration captured by calibrate, which setHBalance and setVBalance
 * call when a mode is switched on. When a limit is passed, bail records a fall direction, turns
 * both modes off and starts the bail coroutine of bailCentral on the tagged controller. reset
 * restores the starting orientation and flags.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class Balance : MonoBehaviour
{
	public bool horizontalBalance = false;

	public bool verticalBalance = false;

	/// <summary>
	/// Set by bail to -90 or 90; Update compares the z euler angle against it to decide whether
	/// bailing continues.
	/// </summary>
	public float fallAngle = 0;

	public int maxHBal = 0;

	public int minHBal = 0;

	public int maxVBal = 30;

	public bool recoverable = true;

	public bool bailing = true;

	public Texture2D balanceBG;

	public Texture2D marker;

	public Texture2D BGTexture;

	public GameObject board;

	public float maxBoardRot = 0f;

	public GameObject charForAnim;

	public AnimationClip charIdleAnimation;

	public AnimationClip boardIdleAnimation;

	/// <summary>
	/// Captured when a balance mode is switched on; while horizontal balance runs, maintainHeight
	/// pins the object to startHeight plus buffer and to startLeft.
	/// </summary>
	public float startHeight;

	public float startLeft;

	/// <summary>
	/// Negated accelerometer readings from the last calibrate; hAccel and vAccel subtract them, so
	/// tilt is relative to how the device was held then.
	/// </summary>
	public float startAccelX;

	public float startAccelY;

	public bool overrideBail = false;

	public float buffer = 0f;

	public GameObject hPivot;

	public int overrideMax = 30;

	public int overrideMin = 330;

	public GameObject carl;

	public virtual void Start()
	{
		this.calibrate();
	}
	
	public virtual void calibrate()
	{
		this.startAccelX = (- Input.acceleration.x);
		this.startAccelY = (- Input.acceleration.y);
	}

	public virtual void setMaxHBal(object newVal)
	{
		this.maxHBal = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(newVal);
	}

	public virtual void setMinHBal(object newVal)
	{
		this.minHBal = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(newVal);
	}

	public virtual void Update()
	{
		if (this.horizontalBalance)
		{
			this.hVariation();
			this.hBalance();
			// If hBalance bails, verticalBalance is already false by the next check, so the
			// vertical steps are skipped in that same frame.
			this.maintainHeight();
		}
		if (this.verticalBalance)
		{
			this.vVariation();
			this.vBalance();
		}
		if (this.bailing)
		{
			// With fallAngle 90, bailing stays true while z is below 90; otherwise it stays true
			// while z is above fallAngle.
			if (this.fallAngle > 0)
			{
				this.bailing = this.transform.eulerAngles.z < this.fallAngle;
			}
			else
			{
				this.bailing = this.transform.eulerAngles.z > this.fallAngle;
			}
		}
	}

	public virtual void maintainHeight()
	{
		float newHeight = this.startHeight + this.buffer;
		Vector3 pos = this.transform.position;
		pos.y = newHeight;
		this.transform.position = pos;
		pos = this.transform.position;
		pos.x = this.startLeft;
		this.transform.position = pos;
	}

	public virtual void OnGUI()
	{
		string guiMessage = null;
		if (this.horizontalBalance)
		{
			guiMessage = RuntimeServices.op_Addition("H: ", this.hAccel().ToString());
			this.balanceGUI();
		}
		if (this.verticalBalance)
		{
			guiMessage = RuntimeServices.op_Addition("V: ", this.vAccel().ToString());
			this.VbalanceGUI();
		}
		GUIStyle style = new GUIStyle();
		style.normal.background = this.BGTexture;
		// Covers the whole screen with BGTexture and writes Bail in a 100x200 box near the centre.
		if (this.bailing)
		{
			GUI.Label(new Rect(0, 0, Screen.width, Screen.height), string.Empty, style);
			GUI.Label(new Rect(Screen.width / 2 - 50, Screen.height / 2 - 100, 100, 200), "Bail");
		}
	}

	public virtual void setHBalance(bool balSet)
	{
		bool wasBalancing = this.horizontalBalance;
		this.horizontalBalance = balSet;
		// startLeft is refreshed on every call, including when balance is switched off.
		this.startLeft = this.transform.position.x;
		if (balSet)
		{
			// Recalibrates only when horizontal balance is being switched on, not on every frame of a grind.
			if (!wasBalancing)
			{
				this.calibrate();
			}
			this.startHeight = this.transform.position.y;
		}
	}

	public virtual void balanceGUI()
	{
		GUIStyle style = new GUIStyle();
		style.normal.background = this.balanceBG;
		int maxX = Screen.width / 5;
		int maxLeft = Screen.width / 2 - maxX / 2;
		int topY = Screen.height / 2;
		int maxY = Screen.height / 20;
		GUI.Button(new Rect(maxLeft, topY, maxX, maxY), string.Empty);
		int scaledRot = 0;
		// Euler angles are 0 to 360, so values above 180 are shifted by -360 to give a signed tilt
		// (350 becomes -10), which is then clamped to plus or minus maxHBal.
		if (this.carl.transform.eulerAngles.x <= 180)
		{
			scaledRot = (int)this.carl.transform.eulerAngles.x;
		}
		else
		{
			scaledRot = (int)(this.carl.transform.eulerAngles.x - 360);
		}
		if (scaledRot > this.maxHBal)
		{
			scaledRot = this.maxHBal;
		}
		else
		{
			if (scaledRot < this.maxHBal * -1)
			{
				scaledRot = this.maxHBal * -1;
			}
		}
		style.normal.background = this.marker;
		// Marker x is the bar centre plus (half-bar / maxHBal) pixels per degree, using integer
		// division. On a 1000-pixel screen the bar is 200 wide; with maxHBal 20 that gives 5
		// pixels per degree, so -10 places the marker at 450.
		GUI.Label(new Rect(maxLeft + maxX / 2 + maxX / 2 / this.maxHBal * scaledRot, topY, Screen.width / 100, maxY), string.Empty, style);
	}

	public virtual void VbalanceGUI()
	{
		GUIStyle style = new GUIStyle();
		style.normal.background = this.balanceBG;
		int maxX = Screen.width / 40;
		int maxY = Screen.width / 5;
		int maxLeft = Screen.width / 2 - maxX / 2 - Screen.width / 10;
		int topY = Screen.height / 2;
		GUI.Button(new Rect(maxLeft, topY, maxX, maxY), string.Empty);
		int scaledRot = 0;
		// Only z above 180 becomes a negative offset; otherwise scaledRot stays 0.
		if (this.transform.eulerAngles.z > 180)
		{
			scaledRot = (int)(this.transform.eulerAngles.z - 360);
		}
		if (scaledRot > this.maxHBal)
		{
			scaledRot = this.maxHBal;
		}
		else
		{
			if (scaledRot < this.maxHBal * -1)
			{
				scaledRot = this.maxHBal * -1;
			}
		}
		style.normal.background = this.marker;
		if (this.transform.eulerAngles.x >= 0)
		{
			if (this.transform.eulerAngles.z < 180)
			{
				// This marker rises from the bar middle by maxY for every 45 degrees of x pitch
				// and is drawn only while z is below 180.
				GUI.Label(new Rect(maxLeft, topY + maxY / 2 - this.transform.eulerAngles.x / 45 * maxY - 10, maxX, Screen.height / 50), string.Empty, style);
			}
		}
		// At x = 330 this marker sits at the bar bottom; x = 352.5 gives 22.5 / 45 = 0.5, so it
		// sits halfway up.
		GUI.Label(new Rect(maxLeft, topY + maxY - (this.transform.eulerAngles.x - 330) / 45 * maxY, maxX, 10), string.Empty, style);
	}

	public virtual void setVBalance(bool balSet)
	{
		if (balSet)
		{
			// Calibration runs only on the off-to-on transition, checked before the flag is
			// overwritten.
			this.startHeight = this.transform.position.y;
			if (!this.verticalBalance)
			{
				this.calibrate();
			}
		}
		this.verticalBalance = balSet;
	}

	public virtual void hBalance()
	{
		if (!this.overrideBail)
		{
			// x up to 180 is tilt one way, limited by maxHBal. Above 180 is compared raw against
			// minHBal, so a 30-degree limit that way is written as 330.
			if (this.carl.transform.eulerAngles.x <= 180)
			{
				if (this.carl.transform.eulerAngles.x > this.maxHBal)
				{
					this.bail(0);
				}
			}
			else
			{
				if (this.carl.transform.eulerAngles.x < this.minHBal)
				{
					this.bail(1);
				}
			}
		}
	}

	public virtual void vBalance()
	{
		// Pitch from 15 to 180 ends the manual without a bail: manualing is cleared, both idle
		// animations play and the combo ends.
		if (this.transform.eulerAngles.x >= 15)
		{
			if (this.transform.eulerAngles.x <= 180)
			{
				Manual mc = (Manual)GameObject.FindWithTag("MainScriptController").GetComponent("Manual");
				mc.setManualingFalse();
				this.charForAnim.GetComponent<Animation>().Play(this.charIdleAnimation.name);
				this.board.GetComponent<Animation>().Play(this.boardIdleAnimation.name);
				CharacterMovement cm = (CharacterMovement)GameObject.FindWithTag("Player").GetComponent("CharacterMovement");
				cm.endCombo();
				return;
			}
			// This branch bails only when maxBoardRot is at least 180 and pitch lies between 180
			// and it.
			if (this.transform.eulerAngles.x >= 180)
			{
				if (this.transform.eulerAngles.x <= this.maxBoardRot)
				{
					this.bail(0);
				}
			}
		}
	}
		
	public virtual float hAccel()
	{
		Vector3 dir = Vector3.zero;
		// Negated current reading minus the calibrated one; a magnitude over 1 is normalised, then
		// scaled by frame time. For example, a change of 0.2 at 50 fps gives 0.004.
		dir.x = (- Input.acceleration.x) - this.startAccelX;
		if (dir.sqrMagnitude > 1)
		{
			dir.Normalize();
		}
		dir *= Time.deltaTime;
		return dir.x;
	}

	public virtual float vAccel()
	{
		Vector3 dir = Vector3.zero;
		dir.y = (- Input.acceleration.y) - this.startAccelY;
		if (dir.sqrMagnitude > 1)
		{
			dir.Normalize();
		}
		dir *= Time.deltaTime;
		return dir.y;
	}
	
	public virtual void hVariation()
	{
		int rand = 25;
		Vector3 start = this.transform.position;
		Vector3 pos = this.transform.position;
		pos.x = start.x;
		this.transform.position = pos;
		pos = this.transform.position;
		pos.y = start.y;
		this.transform.position = pos;
		rand = UnityEngine.Random.Range(0, rand);
		// Random.Range with ints excludes the maximum, so wobble is 0 to 24. It is negated when z
		// is 0 or at least 180.
		if (this.transform.eulerAngles.z >= 180 || this.transform.eulerAngles.z <= 0)
		{
			rand *= -1;
		}
		// With overrideBail on, rotation happens only while x is at most overrideMax or at least
		// overrideMin, which with the defaults of 30 and 330 means within 30 of upright.
		if (!this.overrideBail)
		{
			// Rotation is (rand + tilt * 4000) * deltaTime * 2. With rand 10, hAccel 0.004 and
			// deltaTime 0.02, that is (10 + 16) * 0.04 = 1.04 degrees about the pivot.
			this.carl.transform.RotateAround(this.hPivot.transform.position, Vector3.forward, (rand + this.hAccel() * 4000) * Time.deltaTime * 2);
			return;
		}
		if (this.carl.transform.eulerAngles.x <= this.overrideMax || this.carl.transform.eulerAngles.x >= this.overrideMin)
		{
			this.carl.transform.RotateAround(this.hPivot.transform.position, Vector3.forward, (rand + this.hAccel() * 4000) * Time.deltaTime * 2);
		}
	}

	public virtual void HexternalRotate(float val)
	{
		this.carl.transform.RotateAround(this.hPivot.transform.position, Vector3.forward, val * Time.deltaTime * 2);
	}

	public virtual void VexternalRotate(float val)
	{
		// Moves x a deltaTime * 2 fraction of the way toward x + val, so at 50 fps each call adds
		// 4% of val.
		float vTrans = Mathf.Lerp(this.transform.eulerAngles.x, this.transform.eulerAngles.x + val, Time.deltaTime * 2);
		Vector3 angles = this.transform.eulerAngles;
		angles.x = vTrans;
		this.transform.eulerAngles = angles;
	}

	public virtual void vVariation()
	{
		int rand = 15;
		rand = UnityEngine.Random.Range(0, rand);
		// Wobble is 0 to 14, negated when pitch is at most 1 or at least 180; tilt enters with the
		// opposite sign to the horizontal case.
		if (this.transform.eulerAngles.x >= 180 || this.transform.eulerAngles.x <= 1)
		{
			rand *= -1;
		}
		float vTrans = Mathf.Lerp(this.transform.eulerAngles.x, this.transform.eulerAngles.x + rand + this.vAccel() * -4000, Time.deltaTime * 2);
		Vector3 angles = this.transform.eulerAngles;
		angles.x = vTrans;
		this.transform.eulerAngles = angles;
	}

	public virtual void bail(int direction)
	{
		// Only reset sets recoverable back to true.
		this.recoverable = false;
		if (direction == 0)
		{
			this.fallAngle = -90;
		}
		else
		{
			// Any other direction leaves fallAngle unchanged.
			if (direction == 1)
			{
				this.fallAngle = 90;
			}
		}
		this.horizontalBalance = false;
		this.verticalBalance = false;
		bailCentral bc = (bailCentral)GameObject.FindWithTag("MainScriptController").GetComponent("bailCentral");
		// The coroutine comes from bailCentral but runs on this component, so it stops if this
		// object is deactivated or destroyed.
		this.StartCoroutine(bc.bail());
		this.bailing = true;
	}

	public virtual void reset()
	{
		// Zeroes only this object's rotation; carl keeps its rotation.
		this.transform.eulerAngles = new Vector3(0, 0, 0);
		this.horizontalBalance = false;
		this.verticalBalance = false;
		this.recoverable = true;
		this.bailing = false;
	}

	public virtual void Main()
	{
	}
}
