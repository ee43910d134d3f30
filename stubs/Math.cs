// Stands in for the Unity engine: its value types, with the math handed on to System.Numerics.
using System;
using N = System.Numerics;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

		internal N.Vector3 n => new N.Vector3 (x, y, z);
		internal static Vector3 V (N.Vector3 v) => new Vector3 (v.X, v.Y, v.Z);

		public static Vector3 zero => new Vector3 (0, 0, 0);
		public static Vector3 operator + (Vector3 a, Vector3 b) => V (a.n + b.n);
		public static Vector3 operator - (Vector3 a, Vector3 b) => V (a.n - b.n);
		public static Vector3 operator * (Vector3 a, float d) => V (a.n * d);
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) => V (N.Vector3.Lerp (a.n, b.n, Math.Clamp (t, 0, 1)));
		public override string ToString () => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Quaternion {
		public float x, y, z, w;

		N.Quaternion n => new N.Quaternion (x, y, z, w);
		static Quaternion Q (N.Quaternion q) => new Quaternion { x = q.X, y = q.Y, z = q.Z, w = q.W };
		static float Rad (float degrees) => degrees * MathF.PI / 180;
		static float Deg (float radians) => (radians * 180 / MathF.PI + 360) % 360;

		public static readonly Quaternion identity = Q (N.Quaternion.Identity);
		public static Quaternion operator * (Quaternion a, Quaternion b) => Q (a.n * b.n);
		public static Vector3 operator * (Quaternion q, Vector3 v) => Vector3.V (N.Vector3.Transform (v.n, q.n));

		// Unity turns z first, then x, then y: yaw, pitch and roll in System.Numerics.
		public static Quaternion Euler (float x, float y, float z) => Q (N.Quaternion.CreateFromYawPitchRoll (Rad (y), Rad (x), Rad (z)));
		public static Quaternion Euler (Vector3 euler) => Euler (euler.x, euler.y, euler.z);
		public static Quaternion LookRotation (Vector3 forward) => Euler (Deg (-MathF.Asin (forward.y / forward.n.Length ())), Deg (MathF.Atan2 (forward.x, forward.z)), 0);
		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) => Q (N.Quaternion.Slerp (a.n, b.n, Math.Clamp (t, 0, 1)));
		public static Quaternion Lerp (Quaternion a, Quaternion b, float t) => Q (N.Quaternion.Lerp (a.n, b.n, Math.Clamp (t, 0, 1)));
		public static Quaternion Inverse (Quaternion q) => Q (N.Quaternion.Inverse (q.n));

		public Vector3 eulerAngles => new Vector3 (Deg (MathF.Asin (Math.Clamp (2 * (w * x - y * z), -1, 1))),
			Deg (MathF.Atan2 (2 * (x * z + w * y), 1 - 2 * (x * x + y * y))), Deg (MathF.Atan2 (2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));
	}

	public static class Mathf {
		public static float Sin (float f) => MathF.Sin (f);
		public static float Cos (float f) => MathF.Cos (f);
	}

	public static class Random {
		static readonly System.Random random = new System.Random ();
		/// <summary>
		/// NextDouble stays below 1, so this never returns max; Unity's float Range can return max
		/// as well.
		/// </summary>
		public static float Range (float min, float max) => min + (float) random.NextDouble () * (max - min);
		public static int Range (int min, int max) => random.Next (min, max);
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) => (this.x, this.y, this.width, this.height) = (x, y, width, height);

		/// <summary>
		/// Prints numbers as they are, for example 675, where Unity's Rect prints two decimals,
		/// 675.00. The tests expect this form.
		/// </summary>
		public override string ToString () => $"(x:{x}, y:{y}, width:{width}, height:{height})";
	}
}
