// Stand-in for the UnityEngine engine's math types (not the engine itself), with only what the
// game's scripts and the host call.
using System;

namespace UnityEngine {

	public struct Vector3 {

		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 toTarget = target - current;
			float distance = toTarget.magnitude;
			if (distance <= maxDistanceDelta || distance == 0) return target;
			return current + toTarget / distance * maxDistanceDelta;
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
			return a + (b - a) * Mathf.Clamp(t, 0, 1);
		}

		public static float Angle (Vector3 from, Vector3 to) {
			float m = from.magnitude * to.magnitude;
			if (m < 1e-10f) return 0;
			float cos = Mathf.Clamp((from.x * to.x + from.y * to.y + from.z * to.z) / m, -1, 1);
			return (float)(Math.Acos(cos) * 180 / Math.PI);
		}

		public override string ToString () {
			return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Vector2 {

		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static Vector2 up { get { return new Vector2(0, 1); } }

		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator * (Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }

		public static implicit operator Vector2 (Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	/// <summary>
	/// Only a rotation about z, in degrees.
	/// </summary>
	public struct Quaternion {

		public float angle;

		public static Quaternion identity { get { return new Quaternion(); } }

		public static Quaternion AngleAxis (float angle, Vector3 axis) {
			// Unity's AngleAxis builds a full rotation about any axis and normalizes it, but this
			// stub keeps only angle times axis.z, so an axis along x or y gives 0 and an axis (0,
			// 0, 2) doubles the angle.
			return new Quaternion { angle = angle * axis.z };
		}
	}

	public struct Color {

		public float r, g, b, a;

		public static Color red { get { return new Color { r = 1, a = 1 }; } }
	}

	public static class Mathf {

		public static int CeilToInt (float f) { return (int)Math.Ceiling(f); }
		public static int RoundToInt (float f) { return (int)Math.Round(f); }
		public static float Abs (float f) { return Math.Abs(f); }
		public static float Clamp (float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static int Clamp (int value, int min, int max) { return value < min ? min : value > max ? max : value; }
	}

	public static class Random {

		static System.Random draws = new System.Random();

		/// <summary>
		/// Fixes the draws that follow.
		/// </summary>
		public static int seed {
			set { draws = new System.Random(value); }
		}

		/// <summary>
		/// Leaves max out.
		/// </summary>
		public static int Range (int min, int max) {
			return max <= min ? min : min + draws.Next(max - min);
		}

		/// <summary>
		/// Includes both ends.
		/// </summary>
		public static float Range (float min, float max) {
			return min + (float)(draws.Next(int.MaxValue) / (double)(int.MaxValue - 1)) * (max - min);
		}
	}
}
