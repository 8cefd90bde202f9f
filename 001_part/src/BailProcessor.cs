/*
 * Sets the public bailing flag when this object collides with an object named Character; nothing
 * in this class ever clears it again.
 */
using System;
using UnityEngine;

[Serializable]
public class BailProcessor : MonoBehaviour
{
	public bool bailing = false;
	
	public Texture2D BGTexture;

	public virtual void OnGUI()
	{
	}

	public virtual void OnCollisionEnter(Collision theCollision)
	{
		if (theCollision.gameObject.name == "Character")
		{
		this.bailing = true;
		}
	}

	public virtual void Main()
	{
	}
}
