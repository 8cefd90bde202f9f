/*
 * Has empty Start, Update and Main bodies, so attaching it does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class Challenges : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
