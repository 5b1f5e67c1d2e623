// Stand-in for the Unity engine's math types, handing the work on to System.Numerics.
using Num = System.Numerics;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }

		internal Num.Vector3 N () {
			return new Num.Vector3(x, y, z);
		}

		internal static Vector3 From (Num.Vector3 v) {
			return new Vector3(v.X, v.Y, v.Z);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return From(a.N() + b.N());
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return From(a.N() - b.N());
		}

		public override string ToString () {
			return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color black { get { return new Color(0, 0, 0, 1); } }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector2 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		Num.Quaternion N () {
			return new Num.Quaternion(x, y, z, w);
		}

		static Quaternion From (Num.Quaternion q) {
			return new Quaternion(q.X, q.Y, q.Z, q.W);
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return From(a.N() * b.N());
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			return Vector3.From(Num.Vector3.Transform(v.N(), q.N()));
		}

		/// <summary>
		/// Approximately equal, as Unity compares rotations.
		/// </summary>
		public static bool operator == (Quaternion a, Quaternion b) {
			return Num.Quaternion.Dot(a.N(), b.N()) > 0.999999f;
		}

		public static bool operator != (Quaternion a, Quaternion b) {
			return !(a == b);
		}

		/// <summary>
		/// Equals uses the same approximate test as ==, unlike Unity, whose Equals compares the
		/// four components exactly.
		/// </summary>
		public override bool Equals (object other) {
			return other is Quaternion && this == (Quaternion)other;
		}

		public override int GetHashCode () {
			return N().GetHashCode();
		}

		public static Quaternion Inverse (Quaternion q) {
			return From(Num.Quaternion.Inverse(q.N()));
		}

		public static Quaternion Lerp (Quaternion a, Quaternion b, float t) {
			return From(Num.Quaternion.Lerp(a.N(), b.N(), Mathf.Clamp01(t)));
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
			return From(Num.Quaternion.Slerp(a.N(), b.N(), Mathf.Clamp01(t)));
		}

		/// <summary>
		/// The rotation whose forward (z) axis points along forward, with its up axis toward upwards.
		/// </summary>
		public static Quaternion LookRotation (Vector3 forward, Vector3 upwards) {
			// A zero forward vector gives NaN components here, because normalizing it divides by
			// zero, while Unity logs a message and returns the identity rotation.
			Num.Vector3 f = Num.Vector3.Normalize(forward.N());
			Num.Vector3 r = Num.Vector3.Normalize(Num.Vector3.Cross(upwards.N(), f));
			Num.Vector3 u = Num.Vector3.Cross(f, r);
			return From(Num.Quaternion.CreateFromRotationMatrix(new Num.Matrix4x4(r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1)));
		}
	}

	public struct Matrix4x4 {
		Num.Matrix4x4 m;

		public static Matrix4x4 identity { get { return new Matrix4x4 { m = Num.Matrix4x4.Identity }; } }

		public static Matrix4x4 TRS (Vector3 pos, Quaternion q, Vector3 s) {
			Num.Matrix4x4 rotation = Num.Matrix4x4.CreateFromQuaternion(new Num.Quaternion(q.x, q.y, q.z, q.w));
			return new Matrix4x4 { m = Num.Matrix4x4.CreateScale(s.N()) * rotation * Num.Matrix4x4.CreateTranslation(pos.N()) };
		}

		public Vector3 MultiplyPoint3x4 (Vector3 point) {
			return Vector3.From(Num.Vector3.Transform(point.N(), m));
		}
	}

	public static class Mathf {
		public static float MoveTowards (float current, float target, float maxDelta) {
			if (System.Math.Abs(target - current) <= maxDelta) return target;
			return current + System.Math.Sign(target - current) * maxDelta;
		}

		public static float Clamp01 (float value) {
			return System.Math.Clamp(value, 0f, 1f);
		}
	}

	public static class Random {
		static System.Random random = new System.Random();

		/// <summary>
		/// An int from min up to but never max.
		/// </summary>
		public static int Range (int min, int max) {
			return random.Next(min, max);
		}
	}
}
