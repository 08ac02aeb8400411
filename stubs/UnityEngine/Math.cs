// Stand-in for Unity's engine (not Unity): vectors, rotation and the random numbers the scripts use.
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float l_x, float l_y)
		{
			x = l_x;
			y = l_y;
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##})", x, y);
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public static Vector3 zero => new Vector3(0, 0, 0);

		public Vector3(float l_x, float l_y, float l_z)
		{
			x = l_x;
			y = l_y;
			z = l_z;
		}

		public static Vector3 operator +(Vector3 l_a, Vector3 l_b)
		{
			return new Vector3(l_a.x + l_b.x, l_a.y + l_b.y, l_a.z + l_b.z);
		}

		public static Vector3 operator *(Vector3 l_a, float l_scale)
		{
			return new Vector3(l_a.x * l_scale, l_a.y * l_scale, l_a.z * l_scale);
		}

		/// <summary>
		/// The scene is seen from the front, so only x and y are shown.
		/// </summary>
		public override string ToString()
		{
			return new Vector2(x, y).ToString();
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	public static class Mathf
	{
		public static float Abs(float l_value)
		{
			return System.Math.Abs(l_value);
		}
	}

	public static class Random
	{
		static readonly System.Random g_random = new System.Random();

		/// <summary>
		/// The float range includes its max.
		/// </summary>
		public static float Range(float l_min, float l_max)
		{
			return l_min + (float)g_random.NextDouble() * (l_max - l_min);
		}

		/// <summary>
		/// The int range excludes its max.
		/// </summary>
		public static int Range(int l_min, int l_max)
		{
			return g_random.Next(l_min, l_max);
		}
	}
}
