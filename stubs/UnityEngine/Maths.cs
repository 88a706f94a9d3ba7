// A stand-in for the Unity engine: the value types, Mathf and Random. Mathf does the real maths
// and Random draws real random numbers from a generator that InitState seeds.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public float this[int index]
		{
			get { return index == 0 ? this.x : this.y; }
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	/// <summary>
	/// Nothing is rendered, so a rotation is kept as nothing.
	/// </summary>
	public struct Quaternion
	{
		public static Quaternion Euler(float x, float y, float z)
		{
			return new Quaternion();
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Mathf
	{
		public static float Atan2(float y, float x)
		{
			return (float)System.Math.Atan2(y, x);
		}

		public static float Max(float a, float b)
		{
			return a > b ? a : b;
		}

		public static float Min(float a, float b)
		{
			return a < b ? a : b;
		}

		public static float Pow(float f, float p)
		{
			return (float)System.Math.Pow(f, p);
		}

		public static float Sin(float f)
		{
			return (float)System.Math.Sin(f);
		}

		public static float Cos(float f)
		{
			return (float)System.Math.Cos(f);
		}

		public static float Sqrt(float f)
		{
			return (float)System.Math.Sqrt(f);
		}
	}

	public static class Random
	{
		private static System.Random s_Generator = new System.Random();

		public static void InitState(int seed)
		{
			s_Generator = new System.Random(seed);
		}

		/// <summary>
		/// Both bounds can be returned.
		/// </summary>
		public static float Range(float minInclusive, float maxInclusive)
		{
			return minInclusive + (float)s_Generator.NextDouble() * (maxInclusive - minInclusive);
		}

		/// <summary>
		/// The maximum is never returned; equal bounds give the minimum.
		/// </summary>
		public static int Range(int minInclusive, int maxExclusive)
		{
			if (maxExclusive <= minInclusive)
			{
				return minInclusive;
			}
			return s_Generator.Next(minInclusive, maxExclusive);
		}
	}
}
