// Stand-in for the Unity engine (UnityEngine): vectors, rotations and colours, only as far as the
// game's scripts use them.
using System;
using System.Globalization;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3(0, 0, 0);

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		/// <summary>
		/// Trailing zeros are dropped, so (1, 0.5, 0) prints as "(1, 0.5, 0)"; Unity prints a fixed
		/// count of decimals, such as "(1.00, 0.50, 0.00)".
		/// </summary>
		public override string ToString () { return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	public struct Quaternion {
		public float x, y, z, w;
		public static readonly Quaternion identity = new Quaternion(0, 0, 0, 1);

		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		// Degrees, applied about z, then x, then y.
		public static Quaternion Euler (float x, float y, float z) {
			return Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);
		}

		static Quaternion Axis (float ax, float ay, float az, float degrees) {
			double half = degrees / Mathf.Rad2Deg / 2;
			float s = (float)Math.Sin(half);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
		}

		public Vector3 eulerAngles {
			get {
				double ex = Math.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1));
				double ey = Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				double ez = Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
			}
		}

		static float Degrees (double radians) { return (float)((radians * Mathf.Rad2Deg + 360) % 360); }

		// Looks along forward with y up; a zero vector gives identity.
		public static Quaternion LookRotation (Vector3 forward) {
			double length = Math.Sqrt(forward.x * forward.x + forward.y * forward.y + forward.z * forward.z);
			if (length == 0) return identity;
			return Euler((float)(-Math.Asin(forward.y / length) * Mathf.Rad2Deg), (float)(Math.Atan2(forward.x, forward.z) * Mathf.Rad2Deg), 0);
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
			t = Math.Clamp(t, 0, 1);
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (dot < 0) {
				dot = -dot;
				b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
			}
			double angle = Math.Acos(Math.Min(dot, 1)), sin = Math.Sin(angle);
			float wa = sin < 1e-4 ? 1 - t : (float)(Math.Sin((1 - t) * angle) / sin);
			float wb = sin < 1e-4 ? t : (float)(Math.Sin(t * angle) / sin);
			return new Quaternion(wa * a.x + wb * b.x, wa * a.y + wb * b.y, wa * a.z + wb * b.z, wa * a.w + wb * b.w);
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			var r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public static class Mathf {
		public const float Rad2Deg = (float)(180 / Math.PI);
	}

	public struct Color {
		public float r, g, b, a;
		public static readonly Color black = new Color { a = 1 };
		/// <summary>
		/// Each channel prints in the default float form, so black is "RGBA(0, 0, 0, 1)"; Unity
		/// prints three decimals, as in "RGBA(0.000, 0.000, 0.000, 1.000)".
		/// </summary>
		public override string ToString () { return string.Format(CultureInfo.InvariantCulture, "RGBA({0}, {1}, {2}, {3})", r, g, b, a); }
	}
}
