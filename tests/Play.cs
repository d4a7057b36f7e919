using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, as Unity's is: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example's scene for a test and drives it as the typed commands do.
/// </summary>
static class Play
{
	static int starts;

	/// <summary>
	/// A fresh prefs file holding the saved data given as "KEY=VALUE KEY=VALUE", and a seeded Random.
	/// </summary>
	public static csGameManager Start(string prefs = "", int seed = 1, SystemLanguage language = SystemLanguage.English)
	{
		string path = Path.Combine(AppContext.BaseDirectory, "prefs" + ++starts + ".txt");
		File.WriteAllText(path, prefs.Replace('=', '\t').Replace(' ', '\n'));
		Environment.SetEnvironmentVariable("PREFS_FILE", path);
		Application.systemLanguage = language;
		Application.internetReachability = NetworkReachability.NotReachable;
		Application.quitRequested = false;
		Player.Reset();
		UnityEngine.Random.InitState(seed);
		Player.RegisterScene(0, Scene.Build);
		Player.LoadScene(0);
		Commands.Wait(0.1f);
		return csGameManager.Inst;
	}

	public static void Run(params string[] commands)
	{
		foreach (string command in commands)
			Commands.Run(command);
	}

	/// <summary>
	/// What the game printed while the commands ran.
	/// </summary>
	public static string Said(params string[] commands)
	{
		return Said(() => Run(commands));
	}

	public static string Said(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter said = new StringWriter();
		Console.SetOut(said);
		try { action(); }
		finally { Console.SetOut(console); }
		return said.ToString();
	}

	/// <summary>
	/// The tap the next block asks for, or the other one: in jump mode left for a step up and right on
	/// the level; in zigzag and memory modes right for +x and left for +z.
	/// </summary>
	public static string Tap(csGameManager mng, bool correct)
	{
		bool right = mng.mode == csGameManager.MODE.JUMP ? mng.HeightList[0] == mng.HeightList[1] : mng.HeightList[0] == 1;
		return right == correct ? "tap right" : "tap left";
	}
}
