using UnityEngine;
using ArabicSupport;

public class Fix3dTextCS : MonoBehaviour  
{
	public string text;
	public bool tashkeel = true;
	public bool hinduNumbers = true;
	// Use this for initialization
	void Start () 
	{	
		// Runs once in Start, so later changes to text or the flags are not shown; requires a
		// TextMesh on this object.
		this.gameObject.GetComponent<TextMesh>().text = ArabicFixer.Fix(text,tashkeel,hinduNumbers);
	}
	
	// Update is called once per frame
	void Update () 
	{	
	}
}
