using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in and the game keep static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Host
{
	// Starts the program as its start command does, with fresh prefs; its scene stays live.
	public static string Start(params string[] args)
	{
		PlayerPrefs.path = Path.GetTempFileName();
		return Restart(args);
	}

	// The same with the prefs of the run before.
	public static string Restart(params string[] args)
	{
		LevelManager.isInited = false;
		GameVars.debugInvulnerable = false;
		GameVars.ratingIsDone = false;
		string output = Output(delegate { Assert.Equal(0, Program.Main(args)); });
		return output;
	}

	public static string Run(params string[] commands)
	{
		return Output(delegate { Program.Commands(commands); });
	}

	public static string Output(Action action)
	{
		TextWriter was = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { action(); }
		finally { Console.SetOut(was); }
		return output.ToString();
	}

	public static T Get<T>(string name) where T : class
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	// Runs frames until the named object is live.
	public static GameObject RunUntil(string name, int most = 2000)
	{
		for (int n = 0; n < most && GameObject.Find(name) == null; n++)
			Engine.RunFrames(1);
		Assert.NotNull(GameObject.Find(name));
		return GameObject.Find(name);
	}
}
