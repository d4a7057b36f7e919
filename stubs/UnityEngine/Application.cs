// Stand-in for Unity's Application, SystemInfo, Time, Random, Debug, Resources and SceneManager.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public enum SystemLanguage { English, Korean }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		/// <summary>
		/// From the machine's UI culture; this machine has no network. Both can be set.
		/// </summary>
		public static SystemLanguage systemLanguage = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ko" ? SystemLanguage.Korean : SystemLanguage.English;
		public static NetworkReachability internetReachability = NetworkReachability.NotReachable;
		/// <summary>
		/// Set by Quit; the host's loop ends on it.
		/// </summary>
		public static bool quitRequested;

		public static void OpenURL(string url) { Console.WriteLine("open: " + url); }
		public static void Quit() { quitRequested = true; }
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get { return File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName; } }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Random
	{
		private static System.Random rng = new System.Random();

		public static void InitState(int seed) { rng = new System.Random(seed); }

		/// <summary>
		/// Both ends can come out.
		/// </summary>
		public static float Range(float min, float max) { return min + (max - min) * (rng.Next(0x1000001) / (float)0x1000000); }

		/// <summary>
		/// The upper end never comes out.
		/// </summary>
		public static int Range(int min, int max) { return max > min ? rng.Next(min, max) : min; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("error: " + message); }
	}

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; private set; }
	}

	public static class Resources
	{
		private static Dictionary<string, Object> assets = new Dictionary<string, Object>();

		/// <summary>
		/// The host registers its assets; a prefab is taken out of the scene.
		/// </summary>
		public static void Register(string path, Object asset)
		{
			assets[path] = asset;
			if (asset is GameObject go)
				Player.Remove(go, false);
		}

		/// <summary>
		/// A registered asset, else a text asset read from the Resources folder beside the program.
		/// </summary>
		public static Object Load(string path)
		{
			if (assets.TryGetValue(path, out Object asset))
				return asset;
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string[] files = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*") : new string[0];
			return files.Length > 0 ? new TextAsset(File.ReadAllText(files[0])) : null;
		}

		public static T Load<T>(string path) where T : Object { return Load(path) as T; }

		public static void UnloadUnusedAssets() { }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
	}

	public static class SceneManager
	{
		/// <summary>
		/// Takes effect at the start of the next frame.
		/// </summary>
		public static void LoadScene(int sceneBuildIndex) { Player.pending = sceneBuildIndex; }
		public static Scene GetActiveScene() { return new Scene { buildIndex = Player.sceneIndex }; }
	}
}
