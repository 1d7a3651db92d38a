// Stand-in for the Unity engine (not rebuilt): vectors, Mathf, Random and Time, only as far as the scripts use them.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero => new Vector2(0, 0);

		public static Vector2 operator -(Vector2 v) => new Vector2(-v.x, -v.y);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	/// <summary>
	/// This stub has no fields or identity, unlike Unity's Quaternion with x, y, z and w.
	/// </summary>
	public struct Quaternion
	{
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) => a + (b - a) * System.Math.Clamp(t, 0f, 1f);
	}

	public static class Random
	{
		static readonly System.Random source = new System.Random();

		// The upper bound is excluded.
		public static int Range(int min, int max) => source.Next(min, max);
	}

	// Each frame is 1/60 s of game time.
	public static class Time
	{
		public static float deltaTime => 1f / 60;
	}
}
