// A stand-in for the engine (UnityEngine): time, input, saved settings and attributes; and for
// the ad service (UnityEngine.Advertisements), which is not rebuilt. Not the engine; only what
// the scripts and their host call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponentAttribute : Attribute
	{
		public RequireComponentAttribute(Type type) {}
	}

	[Flags]
	public enum CollisionFlags { None = 0, Below = 4 }

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public static class Input
	{
		static readonly Dictionary<string, float> held = new Dictionary<string, float>();

		/// <summary>The host's call: holds an axis, or a button when not 0, until changed.</summary>
		public static void Hold(string name, float value) => held[name] = value;

		public static float GetAxis(string name) => held.GetValueOrDefault(name);

		public static bool GetButton(string name) => GetAxis(name) != 0;
	}

	/// <summary>Int values kept in PlayerPrefs.txt in the working folder, one key=value a line.</summary>
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, int> stored;

		static Dictionary<string, int> Stored => stored ??= !File.Exists(FileName) ? new Dictionary<string, int>()
			: File.ReadLines(FileName).Where(l => l.Contains('=')).Select(l => l.Split('=', 2)).ToDictionary(p => p[0].Trim(), p => int.Parse(p[1]));

		public static bool HasKey(string key) => Stored.ContainsKey(key);

		public static int GetInt(string key) => Stored.GetValueOrDefault(key);

		public static void SetInt(string key, int value)
		{
			Stored[key] = value;
			File.WriteAllLines(FileName, Stored.Select(p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll()
		{
			stored = new Dictionary<string, int>();
			File.Delete(FileName);
		}
	}
}

namespace UnityEngine.Advertisements
{
	/// <summary>The ad service's stand-in: always supported, ready once initialized; Show prints.</summary>
	public static class Advertisement
	{
		public static bool isSupported => true;
		public static bool isInitialized;

		public static void Initialize(string gameId, bool testMode) => isInitialized = true;

		public static bool IsReady() => isInitialized;

		public static void Show() => Console.WriteLine("Advertisement.Show");
	}
}
