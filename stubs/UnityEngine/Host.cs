// Stand-in for the Unity engine (not rebuilt): the frame loop, scene loading and what the host needs to drive them.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static double time;

		// Builds a level by name, as a loaded scene would give it.
		public static Action<string> Build;
		public static bool Quit;

		public static IEnumerable<GameObject> Objects => scene;

		// An object that is no part of the scene, for Instantiate to copy.
		public static GameObject Prefab(string name)
		{
			var g = new GameObject(name);
			scene.Remove(g);
			return g;
		}

		public static void Click(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			Input.released = true;
		}

		// Down and held in the next frame, up in the one after.
		public static void Key(KeyCode key) => Input.down = Input.held = key;

		// A fresh start: every object goes, kept or not, and the level loads.
		public static void Open(string level)
		{
			foreach (var g in scene) g.destroyed = true;
			scene.Clear();
			Quit = false;
			Load(level);
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds * 60) && !Quit; i++) Frame();
		}

		public static void Frame()
		{
			var objects = scene.ToArray();
			foreach (var step in new[] { "Start", "FixedUpdate", "Update" })
				foreach (var g in objects)
					foreach (var c in g.components.ToArray())
						// Start once, on the first frame the component is enabled; the other steps only after it.
						if (c is MonoBehaviour b && b.enabled && !g.Gone && b.started == (step != "Start"))
						{
							b.started = true;
							Call(b, step);
						}
			time += 1.0 / 60;
			foreach (var g in scene.ToArray())
				if (g.destroyAt <= time) Remove(g);
			foreach (var g in scene)
				foreach (var c in g.components)
					(c as Animator)?.Report();
			Input.up = Input.held;
			Input.down = Input.held = null;
			Input.released = false;
			if (Application.next == null) return;
			foreach (var g in scene.ToArray())
			{
				var root = g.transform;
				while (root.parent != null) root = root.parent;
				if (!root.gameObject.kept) Remove(g);
			}
			Load(Application.next);
		}

		static void Load(string level)
		{
			Application.next = null;
			Application.loadedLevelName = level;
			Console.WriteLine("load " + level);
			Build(level);
			foreach (var g in scene.ToArray()) Wake(g);
		}

		internal static void Wake(GameObject g)
		{
			foreach (var c in g.components.ToArray())
				if (c is MonoBehaviour b && !b.awoken)
				{
					b.awoken = true;
					Call(b, "Awake");
				}
		}

		// Removes the object and its children.
		static void Remove(GameObject g)
		{
			foreach (var o in scene.ToArray())
				for (var t = o.transform; t != null; t = t.parent)
					if (t.gameObject == g)
					{
						o.destroyed = true;
						scene.Remove(o);
					}
		}

		// The scripts' methods are public or private: found by name.
		static void Call(MonoBehaviour b, string method) =>
			b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)?.Invoke(b, null);
	}
}
