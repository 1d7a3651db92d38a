// Stand-in for the Unity engine (not rebuilt): renderers, animator, audio, application and PlayerPrefs.
// Devices print what they do, one line each.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public int sortingOrder;
	}

	public class Sprite : Object
	{
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>(), shown = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) => bools[name] = value;

		// At the end of a frame: each bool that turned true since the last frame.
		internal void Report()
		{
			foreach (var b in bools)
				if (b.Value && !shown.GetValueOrDefault(b.Key)) Console.WriteLine(name + ": " + b.Key);
			shown = new Dictionary<string, bool>(bools);
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("play " + name);
		}

		public void Stop()
		{
			if (isPlaying) Console.WriteLine("stop " + name);
			isPlaying = false;
		}
	}

	public static class Application
	{
		internal static string next;

		public static string loadedLevelName { get; internal set; }

		// The level loads at the end of the frame.
		public static void LoadLevel(string name) => next = name;

		public static void Quit()
		{
			Console.WriteLine("quit");
			Host.Quit = true;
		}

		public static void OpenURL(string url) => Console.WriteLine("open " + url);

		public static void ExternalCall(string functionName, params object[] args) =>
			Console.WriteLine("call " + functionName + " " + string.Join(" ", args));
	}

	// Ints in a plain text file, key=value a line: PLAYERPREFS names it, else PlayerPrefs.txt in the current folder.
	public static class PlayerPrefs
	{
		static string FileName => Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt";

		static Dictionary<string, int> Read()
		{
			var prefs = new Dictionary<string, int>();
			if (File.Exists(FileName))
				foreach (var pair in File.ReadAllLines(FileName).Select(line => line.Split('=')).Where(pair => pair.Length == 2))
					prefs[pair[0]] = int.Parse(pair[1]);
			return prefs;
		}

		public static int GetInt(string key) => Read().GetValueOrDefault(key);

		public static void SetInt(string key, int value)
		{
			var prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(FileName, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}
}
