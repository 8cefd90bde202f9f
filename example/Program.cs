using System;
using UnityEngine;

// Does the host's part: registers the scenes and runs the first one, "testui" unless another is named.
public static class Program
{
	public static void Main(string[] args)
	{
		Engine.Run(Scenes.All(), args.Length > 0 ? args[0] : "testui", Console.In);
	}
}
