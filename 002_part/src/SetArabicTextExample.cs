using UnityEngine;
using ArabicSupport;

public class SetArabicTextExample: MonoBehaviour {

	public string text;

	// Use this for initialization
	void Start () 
	{	
		// Shows the raw string above the fixed one, with tashkeel and Hindu numbers both turned
		// off.
		this.gameObject.GetComponent<GUIText>().text = 
			"This sentence (wrong display):\n"
			+text+
			"\n\nWill appear correctly as:\n"
			+ArabicFixer.Fix(text,false,false);
	}
	
	// Update is called once per frame
	void Update () 
	{	
	}
}
