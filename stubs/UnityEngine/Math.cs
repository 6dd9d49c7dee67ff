// A stand-in for the Unity engine: its vectors, rotations, time, random numbers and colours.
using System;
using System.Text.Json.Serialization;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2(0, 0);
		public float magnitude => (float)Math.Sqrt(x * x + y * y);
		public Vector2 normalized => magnitude == 0 ? zero : this / magnitude;
		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
		public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public override string ToString() => $"({x:0.0}, {y:0.0})";
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		[JsonIgnore] public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		[JsonIgnore] public Vector3 normalized => magnitude == 0 ? zero : this / magnitude;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
		internal static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
	}

	// The default (all zero) rotates nothing, as the identity does.
	public struct Quaternion {
		public float x, y, z, w;
		public static Quaternion AngleAxis(float angle, Vector3 axis) {
			float half = angle * Mathf.Deg2Rad / 2, s = Mathf.Sin(half);
			Vector3 a = axis.normalized;
			return new Quaternion { x = a.x * s, y = a.y * s, z = a.z * s, w = Mathf.Cos(half) };
		}
		public static Vector3 operator *(Quaternion q, Vector3 v) {
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}
	}

	public static class Mathf {
		public const float Rad2Deg = (float)(180 / Math.PI), Deg2Rad = (float)(Math.PI / 180);
		public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
		public static float Cos(float f) => (float)Math.Cos(f);
		public static float Sin(float f) => (float)Math.Sin(f);
		public static float Abs(float f) => Math.Abs(f);
	}

	/// <summary>
	/// Time.time changes only when set from inside the stub assembly, and smoothDeltaTime is always
	/// the 0.02 step, unlike Unity, where both follow measured frame time.
	/// </summary>
	public static class Time {
		internal const float step = 0.02f;
		public static float time { get; internal set; }
		public static float smoothDeltaTime => step;
	}

	public static class Random {
		/// <summary>
		/// Seeded with 1, so every run draws the same numbers, unlike Unity, whose seed differs
		/// between runs.
		/// </summary>
		static readonly System.Random generator = new System.Random(1);
		public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}
}
