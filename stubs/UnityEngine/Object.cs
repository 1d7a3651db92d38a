// Stand-in for the Unity engine (not rebuilt): objects, components and transforms, only as far as the scripts use them.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal virtual bool Gone => false;

		public static implicit operator bool(Object o) => o != null && !o.Gone;

		// Copies the object with every component and field value into the scene, then wakes the copy.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = Of(original);
			var copy = new GameObject(source.name);
			copy.transform.localScale = source.transform.localScale;
			copy.transform.rotation = rotation;
			copy.transform.position = position;
			foreach (var c in source.components)
				if (!(c is Transform)) copy.Attach((Component)c.MemberwiseClone());
			Host.Wake(copy);
			return original is GameObject ? copy : copy.transform;
		}

		// The first call sets the time; later calls leave it.
		public static void Destroy(Object obj, float t)
		{
			var g = Of(obj);
			if (g.destroyAt == null) g.destroyAt = Host.time + t;
		}

		public static void DontDestroyOnLoad(Object target) => Of(target).kept = true;

		static GameObject Of(Object o) => o as GameObject ?? ((Component)o).gameObject;
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Collider2D collider2D => gameObject.collider2D;
		public Renderer renderer => gameObject.renderer;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		internal override bool Gone => gameObject.Gone;

		public Component GetComponent(System.Type type) => gameObject.GetComponent(type);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed, kept;
		internal double? destroyAt;

		// A new object enters the scene.
		public GameObject(string name)
		{
			this.name = name;
			transform = Attach(new Transform());
			Host.scene.Add(this);
		}

		public Transform transform { get; }
		public Collider2D collider2D => (Collider2D)GetComponent(typeof(Collider2D));
		public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));
		internal override bool Gone => destroyed;

		public T AddComponent<T>() where T : Component, new() => Attach(new T());

		internal T Attach<T>(T c) where T : Component
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public Component GetComponent(System.Type type) => components.Find(type.IsInstanceOfType);

		// The last made of that name: a level's Shop button before the kept Sound's Shop source.
		public static GameObject Find(string name) => Host.scene.FindLast(g => g.name == name);
	}

	// A child's position is its parent's plus its own localPosition.
	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;

		public Vector3 position
		{
			get { return parent != null ? Shift(localPosition, parent.position, 1) : localPosition; }
			set { localPosition = parent != null ? Shift(value, parent.position, -1) : value; }
		}

		public void Translate(float x, float y, float z) => position = Shift(position, new Vector3(x, y, z), 1);

		static Vector3 Shift(Vector3 a, Vector3 b, float sign) => new Vector3(a.x + sign * b.x, a.y + sign * b.y, a.z + sign * b.z);
	}
}
