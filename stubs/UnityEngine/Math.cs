// Stand-in for the Unity engine, not the engine itself: vectors, rotations and colours. Y is up,
// Z is forward; System.Numerics does the arithmetic.
using System;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }

		public static float Distance(Vector3 a, Vector3 b) { return N.Vector3.Distance(a.V, b.V); }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }

		internal N.Vector3 V { get { return new N.Vector3(x, y, z); } }
		internal static Vector3 From(N.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		const float Deg = 180f / MathF.PI;

		/// <summary>
		/// Internal in this stub, whereas Unity's Quaternion.identity is public.
		/// </summary>
		internal static Quaternion identity { get { return new Quaternion { w = 1 }; } }

		// Turns z degrees about Z, then x about X, then y about Y.
		public static Quaternion Euler(Vector3 degrees)
		{
			return From(N.Quaternion.CreateFromAxisAngle(N.Vector3.UnitY, degrees.y / Deg)
				* N.Quaternion.CreateFromAxisAngle(N.Vector3.UnitX, degrees.x / Deg)
				* N.Quaternion.CreateFromAxisAngle(N.Vector3.UnitZ, degrees.z / Deg));
		}

		// The rotation whose +Z points along forward, keeping +Y up.
		public static Quaternion LookRotation(Vector3 forward)
		{
			if (forward.V == N.Vector3.Zero) return identity;
			float flat = MathF.Sqrt(forward.x * forward.x + forward.z * forward.z);
			return Euler(new Vector3(MathF.Atan2(-forward.y, flat) * Deg, MathF.Atan2(forward.x, forward.z) * Deg, 0));
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			return From(N.Quaternion.Slerp(a.Q, b.Q, Math.Clamp(t, 0f, 1f)));
		}

		// Degrees from 0 to 360, such that Euler(eulerAngles) gives this rotation again.
		public Vector3 eulerAngles
		{
			get
			{
				Vector3 f = this * Vector3.forward, u = this * Vector3.up, r = this * new Vector3(1, 0, 0);
				return new Vector3(Wrap(MathF.Asin(Math.Clamp(-f.y, -1f, 1f))), Wrap(MathF.Atan2(f.x, f.z)), Wrap(MathF.Atan2(r.y, u.y)));
			}
		}

		static float Wrap(float radians) { return (radians * Deg % 360 + 360) % 360; }

		public static Vector3 operator *(Quaternion q, Vector3 v) { return Vector3.From(N.Vector3.Transform(v.V, q.Q)); }
		public static Quaternion operator *(Quaternion a, Quaternion b) { return From(a.Q * b.Q); }
		internal static Quaternion Inverse(Quaternion q) { return From(N.Quaternion.Inverse(q.Q)); }

		N.Quaternion Q { get { return new N.Quaternion(x, y, z, w); } }
		static Quaternion From(N.Quaternion q) { return new Quaternion { x = q.X, y = q.Y, z = q.Z, w = q.W }; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		/// <summary>
		/// Exactly (1, 1, 0, 1) here; Unity's Color.yellow is (1, 0.92, 0.016, 1).
		/// </summary>
		public static Color yellow { get { return new Color(1, 1, 0, 1); } }
		public static Color green { get { return new Color(0, 1, 0, 1); } }
	}
}
