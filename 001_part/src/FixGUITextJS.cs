/*
 * At Start only, runs the inspector text through ArabicFixer with the chosen options and writes it
 * into this object's GUIText. Later edits to text have no effect.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using ArabicSupport;

[Serializable]
public class FixGUITextJS : MonoBehaviour
{
	public string text = string.Empty;
	
	public bool tashkeel = true;

	public bool hinduNumbers = true;

	public virtual void Start()
	{
		this.gameObject.GetComponent<GUIText>().text = ArabicSupport.ArabicFixer.Fix(this.text, this.tashkeel, this.hinduNumbers);
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
