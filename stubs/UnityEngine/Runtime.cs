// Stands in for the Unity engine: time, keys, random numbers, the log, saved values, the screen and
// the application, each kept in memory for the host that runs the frames.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// Both advance by GameObject.Step, scaled by timeScale.
		/// </summary>
		public static float deltaTime, timeSinceLevelLoad;
	}

	public enum KeyCode
	{
		Escape,
		F1
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();

		public static bool GetKeyUp(KeyCode key) => released.Contains(key);

		/// <summary>
		/// For the host: the key reads as released until the end of the next frame.
		/// </summary>
		public static void Release(KeyCode key) => released.Add(key);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine("[log] " + message);
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// The saved values, for the host to show.
		/// </summary>
		public static readonly SortedDictionary<string, int> saved = new SortedDictionary<string, int>();

		public static int GetInt(string key) => saved.GetValueOrDefault(key);

		public static void SetInt(string key, int value) => saved[key] = value;

		public static void DeleteAll() => saved.Clear();
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class Application
	{
		/// <summary>
		/// Recorded for the host to act on: a quit, and the name of the level asked to load.
		/// </summary>
		public static bool quitAsked;
		public static string levelAsked;

		public static void Quit() => quitAsked = true;

		public static void LoadLevel(string name) => levelAsked = name;
	}
}
