// Stand-in for the Unity engine (not rebuilt): input, camera and 2D raycasts, only as far as the scripts use them.
namespace UnityEngine
{
	public enum KeyCode
	{
		Escape
	}

	// The host sets the input for one frame.
	public static class Input
	{
		internal static bool released;
		internal static KeyCode? down, held, up;

		public static Vector3 mousePosition { get; internal set; }
		public static bool anyKey => held != null;

		public static bool GetMouseButtonUp(int button) => button == 0 && released;
		public static bool GetKey(KeyCode key) => held == key;
		public static bool GetKeyDown(KeyCode key) => down == key;
		public static bool GetKeyUp(KeyCode key) => up == key;
	}

	// The stand-in screen is in world units.
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				foreach (var g in Host.scene)
					if (g.GetComponent(typeof(Camera)) is Camera camera) return camera;
				return null;
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 position) => position;
	}

	// A 1x1 box centred on its object.
	public class Collider2D : Behaviour
	{
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;

		public static implicit operator bool(RaycastHit2D hit) => hit.collider;
	}

	public static class Physics2D
	{
		// With a zero direction: the enabled collider that holds the point, the lowest z first, then the one made last.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			var hit = new RaycastHit2D();
			foreach (var g in Host.scene)
			{
				var c = g.collider2D;
				var p = g.transform.position;
				if (c && c.enabled && System.Math.Abs(origin.x - p.x) <= 0.5f && System.Math.Abs(origin.y - p.y) <= 0.5f
				    && (!hit || p.z <= hit.collider.transform.position.z))
					hit.collider = c;
			}
			return hit;
		}
	}
}
