// Stand-in for the Anti-Cheat Toolkit: the obscured types hold their values plainly, and ObscuredPrefs
// keeps them unencrypted in a plain text file, one key and value a line, named by the PREFS_FILE
// environment variable (prefs.txt in the working folder when unset).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public struct ObscuredInt
	{
		private int value;
		public static implicit operator ObscuredInt(int value) { return new ObscuredInt { value = value }; }
		public static implicit operator int(ObscuredInt value) { return value.value; }
		public override string ToString() { return value.ToString(); }
	}

	public struct ObscuredFloat
	{
		private float value;
		public static implicit operator ObscuredFloat(float value) { return new ObscuredFloat { value = value }; }
		public static implicit operator float(ObscuredFloat value) { return value.value; }
		public override string ToString() { return value.ToString(); }
	}
}

namespace CodeStage.AntiCheat.Storage
{
	public static class ObscuredPrefs
	{
		/// <summary>
		/// Nothing reads this key here, so setting it changes no stored value; the toolkit itself
		/// encrypts the stored prefs with it.
		/// </summary>
		public static string CryptoKey;

		private static Dictionary<string, string> values;
		private static string loadedPath;

		static string PathName { get { return Environment.GetEnvironmentVariable("PREFS_FILE") ?? "prefs.txt"; } }

		/// <summary>
		/// Read again whenever the variable names another file.
		/// </summary>
		static Dictionary<string, string> Values
		{
			get
			{
				if (loadedPath != PathName)
				{
					loadedPath = PathName;
					values = File.Exists(loadedPath) ? File.ReadAllLines(loadedPath).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
				}
				return values;
			}
		}

		static void Put(string key, string value)
		{
			Values[key] = value;
			// Each set or delete rewrites the whole file at once, unlike the toolkit, whose values
			// go through Unity's PlayerPrefs and reach disk on Save or on quit.
			Save();
		}

		static void Save() { File.WriteAllLines(loadedPath, values.Select(p => p.Key + "\t" + p.Value)); }

		static string Get(string key) { return Values.TryGetValue(key, out string value) ? value : null; }

		public static void SetInt(string key, int value) { Put(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Put(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Put(key, value); }
		public static void SetBool(string key, bool value) { Put(key, value.ToString()); }

		public static int GetInt(string key) { return Get(key) == null ? 0 : int.Parse(Get(key), CultureInfo.InvariantCulture); }
		public static float GetFloat(string key) { return Get(key) == null ? 0 : float.Parse(Get(key), CultureInfo.InvariantCulture); }
		public static string GetString(string key) { return Get(key) ?? ""; }
		public static bool GetBool(string key) { return Get(key) == bool.TrueString; }

		public static void DeleteKey(string key)
		{
			Values.Remove(key);
			Save();
		}
	}
}
