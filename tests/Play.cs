using System;
using System.IO;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the program does, with the game's statics as at a fresh start, its own save
/// file and the web time pointed at a closed loopback port.
/// </summary>
static class Play
{
	public static StringWriter Log;
	/// <summary>Where the web time is asked (http_proxy); by default a closed loopback port.</summary>
	public static string TimeProxy = "http://127.0.0.1:9";

	public static Player Start(params (string key, int value)[] saved)
	{
		PlayerPrefs.FilePath = Path.GetTempFileName();
		foreach ((string key, int value) in saved) PlayerPrefs.SetInt(key, value);
		return Restart();
	}

	/// <summary>Starts the program again on the same save file.</summary>
	public static Player Restart()
	{
		foreach (Type type in typeof(GameControll).Assembly.GetTypes())
			foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
		PlayerPrefs.FilePath = PlayerPrefs.FilePath;
		Environment.SetEnvironmentVariable("http_proxy", TimeProxy);
		EasySDK.answerPaid = false;
		Log = new StringWriter();
		Player player = new Player(Log);
		Player.AddLevel("Scene", Scene.Build);
		player.Load("Scene");
		return player;
	}
}
