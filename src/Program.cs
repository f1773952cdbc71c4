using System;
using UnityEngine;

/// <summary>
/// The start: hands the level "scene" to the engine stand-in and runs its player on the console.
/// </summary>
public static class Program
{
	public static void Main ()
	{
		Player player = new Player (Console.Out);
		Player.AddLevel ("Scene", Scene.Build);
		player.Load ("Scene");
		player.Run (Console.In);
	}
}
