// Stand-in for the Unity 4 engine: the value types and maths that the game's scripts use. Not Unity's code.
using System;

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

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0);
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

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static float Distance(Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator -(Vector3 a)
		{
			return new Vector3(-a.x, -a.y, -a.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public override string ToString()
		{
			return string.Format("({0:0.0}, {1:0.0}, {2:0.0})", x, y, z);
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

		internal bool Holds(float px, float py)
		{
			return px >= x && px <= x + width && py >= y && py <= y + height;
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

		public static Color green { get { return new Color(0, 1, 0, 1); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f, 1); } }
		public static Color red { get { return new Color(1, 0, 0, 1); } }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Escape = 27 }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Mathf
	{
		public static float PingPong(float t, float length)
		{
			float r = t % (2 * length);
			if (r < 0)
				r += 2 * length;
			return length - Math.Abs(r - length);
		}

		public static int RoundToInt(float f)
		{
			return (int)Math.Round(f);
		}
	}

	public static class Random
	{
		static readonly System.Random source = new System.Random();

		public static int Range(int min, int max)
		{
			return max > min ? source.Next(min, max) : min;
		}

		/// <summary>
		/// Here NextDouble never reaches 1, so the result lies in [min, max) and max itself never
		/// comes back, unlike Unity, whose float Range includes max.
		/// </summary>
		public static float Range(float min, float max)
		{
			return min + (float)source.NextDouble() * (max - min);
		}
	}
}
