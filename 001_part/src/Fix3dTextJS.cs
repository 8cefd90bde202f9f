/*
 * At Start only, runs the inspector text through ArabicFixer with the tashkeel and Hindu-numeral
 * options and writes the result into the TextMesh on this object. Later changes to text are not
 * applied.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using ArabicSupport;

[Serializable]
public class Fix3dTextJS : MonoBehaviour
{
	public string text = string.Empty;

    public bool tashkeel = true;

    public bool hinduNumbers = true;

    public virtual void Start()
    {
        ((TextMesh)this.gameObject.GetComponent(typeof(TextMesh))).text = ArabicSupport.ArabicFixer.Fix(this.text, this.tashkeel, this.hinduNumbers);
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
