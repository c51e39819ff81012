// Stand-in for the Unity engine, not Unity's code: the value types the scripts use.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		/// <summary>
		/// Any index other than 0 or 1 reads or writes z in this stub; Unity's indexer throws for
		/// an index outside 0 to 2.
		/// </summary>
		public float this [int i] {
			get { return i == 0 ? x : i == 1 ? y : z; }
			set { if (i == 0) x = value; else if (i == 1) y = value; else z = value; }
		}

		public float magnitude { get { return MathF.Sqrt (Dot (this, this)); } }

		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : new Vector3 (); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }

		/// <summary>Equal when closer than 1e-5, as in the engine.</summary>
		public static bool operator == (Vector3 a, Vector3 b) { return Dot (a - b, a - b) < 1e-10f; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }
		/// <summary>
		/// Equals uses the approximate == here; Unity's Equals compares the three components
		/// exactly.
		/// </summary>
		public override bool Equals (object other) { return other is Vector3 v && this == v; }
		public override int GetHashCode () { return HashCode.Combine (x, y, z); }
		public override string ToString () { return $"({x:0.##}, {y:0.##}, {z:0.##})"; }

		public static float Dot (Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float distance = d.magnitude;
			if (distance <= maxDistanceDelta || distance == 0f)
				return target;
			return current + d / distance * maxDistanceDelta;
		}

		public static Vector3 Reflect (Vector3 inDirection, Vector3 inNormal)
		{
			return inDirection - 2f * Dot (inNormal, inDirection) * inNormal;
		}
	}

	/// <summary>Euler angles in degrees, applied as the engine does: z, then x, then y.</summary>
	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		static Quaternion Axis (float degrees, float ax, float ay, float az)
		{
			float s = MathF.Sin (degrees * MathF.PI / 360f);
			return new Quaternion (ax * s, ay * s, az * s, MathF.Cos (degrees * MathF.PI / 360f));
		}

		public static Quaternion Euler (Vector3 euler)
		{
			return Axis (euler.y, 0, 1, 0) * Axis (euler.x, 1, 0, 0) * Axis (euler.z, 0, 0, 1);
		}

		public Vector3 eulerAngles {
			get {
				float pitch = MathF.Asin (Math.Clamp (2f * (w * x - y * z), -1f, 1f));
				float yaw = MathF.Atan2 (2f * (x * z + w * y), 1f - 2f * (x * x + y * y));
				float roll = MathF.Atan2 (2f * (x * y + w * z), 1f - 2f * (x * x + z * z));
				return new Vector3 (Degrees (pitch), Degrees (yaw), Degrees (roll));
			}
		}

		static float Degrees (float radians)
		{
			float d = radians * 180f / MathF.PI;
			return d < 0f ? d + 360f : d;
		}

		/// <summary>Faces along forward with y up; a zero vector gives identity.</summary>
		public static Quaternion LookRotation (Vector3 forward)
		{
			if (forward.magnitude < 1e-5f)
				return identity;
			Vector3 f = forward.normalized;
			return Euler (new Vector3 (-MathF.Asin (f.y), MathF.Atan2 (f.x, f.z), 0f) * (180f / MathF.PI));
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t)
		{
			t = Math.Clamp (t, 0f, 1f);
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (dot < 0f) {
				b = new Quaternion (-b.x, -b.y, -b.z, -b.w);
				dot = -dot;
			}
			float wa = 1f - t, wb = t;
			if (dot < 0.9995f) {
				float angle = MathF.Acos (dot);
				wa = MathF.Sin (wa * angle) / MathF.Sin (angle);
				wb = MathF.Sin (wb * angle) / MathF.Sin (angle);
			}
			Quaternion q = new Quaternion (wa * a.x + wb * b.x, wa * a.y + wb * b.y, wa * a.z + wb * b.z, wa * a.w + wb * b.w);
			float n = MathF.Sqrt (q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion (q.x / n, q.y / n, q.z / n, q.w / n);
		}
	}

	/// <summary>Screen rectangle, top left at 0,0.</summary>
	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector3 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		/// <summary>
		/// Prints the x and y ranges, unlike Unity's Rect, which prints x, y, width and height.
		/// </summary>
		public override string ToString ()
		{
			return $"x {x:0.#}-{x + width:0.#} y {y:0.#}-{y + height:0.#}";
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red { get { return new Color (1, 0, 0, 1); } }
		public static Color green { get { return new Color (0, 1, 0, 1); } }
	}
}
