// Stand-in for Unity's math types (Vector2, Vector3, Quaternion, Rect, Mathf, Random): only the
// members that the game's scripts call, in Unity's conventions (degrees, y up, z ahead).
using System;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero => new Vector2(0, 0);
		public float magnitude => MathF.Sqrt(x * x + y * y);
		public Vector2 normalized => magnitude > 1e-5f ? new Vector2(x / magnitude, y / magnitude) : zero;

		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public float magnitude => MathF.Sqrt(Dot(this, this));

		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 Cross(Vector3 a, Vector3 b) =>
			new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 towards = target - current;
			float distance = towards.magnitude;
			return distance <= maxDistanceDelta ? target : current + towards * (maxDistanceDelta / distance);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;

		public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		// As in Unity: z first, then x, then y.
		public static Quaternion Euler(float x, float y, float z) =>
			Turn(new Vector3(0, 1, 0), y) * Turn(new Vector3(1, 0, 0), x) * Turn(new Vector3(0, 0, 1), z);

		public static Quaternion LookRotation(Vector3 forward) {
			float level = MathF.Sqrt(forward.x * forward.x + forward.z * forward.z);
			return Euler(-MathF.Atan2(forward.y, level) * 180 / MathF.PI, MathF.Atan2(forward.x, forward.z) * 180 / MathF.PI, 0);
		}

		static Quaternion Turn(Vector3 axis, float degrees) {
			float sin = MathF.Sin(degrees * MathF.PI / 360);
			return new Quaternion(axis.x * sin, axis.y * sin, axis.z * sin, MathF.Cos(degrees * MathF.PI / 360));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v) {
			Vector3 axis = new Vector3(q.x, q.y, q.z);
			Vector3 twice = 2 * Vector3.Cross(axis, v);
			return v + q.w * twice + Vector3.Cross(axis, twice);
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;

		public override string ToString() => $"({x:F0}, {y:F0}, {width:F0}, {height:F0})";
	}

	public static class Mathf {
		/// <summary>
		/// Math.Clamp throws ArgumentException when min exceeds max, whereas Unity's Mathf.Clamp
		/// does not throw.
		/// </summary>
		public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
	}

	// A fixed seed, so that runs repeat.
	public static class Random {
		/// <summary>
		/// Seeded with 1, unlike Unity, whose generator gets a different seed on each run.
		/// </summary>
		static readonly System.Random numbers = new System.Random(1);

		public static int Range(int min, int max) => numbers.Next(min, max);
	}
}
