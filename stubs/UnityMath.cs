// Stand-in for Unity 4's maths types (UnityEngine): vectors, quaternions, colours, rects, Mathf
// and Random, with the real maths in Unity's conventions (Euler angles applied Z, X, then Y).
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3 (Vector2 v)
		{
			return new Vector3(v.x, v.y, 0);
		}

		public static implicit operator Vector2 (Vector3 v)
		{
			return new Vector2(v.x, v.y);
		}

		public override string ToString ()
		{
			return "(" + Vector3.Show(x) + ", " + Vector3.Show(y) + ")";
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }

		public float magnitude { get { return (float) Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 Cross (Vector3 a, Vector3 b)
		{
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		public override string ToString ()
		{
			return "(" + Show(x) + ", " + Show(y) + ", " + Show(z) + ")";
		}

		/// <summary>One decimal, with no minus sign on what rounds to zero.</summary>
		internal static string Show (float value)
		{
			double rounded = Math.Round(value, 1);
			return (rounded == 0 ? 0 : rounded).ToString("F1", System.Globalization.CultureInfo.InvariantCulture);
		}
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion Euler (float x, float y, float z)
		{
			return Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);
		}

		public static Quaternion Euler (Vector3 euler)
		{
			return Euler(euler.x, euler.y, euler.z);
		}

		static Quaternion Axis (float ax, float ay, float az, float degrees)
		{
			double half = degrees * Math.PI / 360;
			float s = (float) Math.Sin(half);
			return new Quaternion(ax * s, ay * s, az * s, (float) Math.Cos(half));
		}

		public static Quaternion Inverse (Quaternion q)
		{
			return new Quaternion(-q.x, -q.y, -q.z, q.w);
		}

		public static Quaternion LookRotation (Vector3 forward, Vector3 up)
		{
			// A forward shorter than 1e-6 gives identity here with no message, whereas Unity also
			// returns identity but logs that the look rotation viewing vector is zero.
			if (forward.magnitude < 1e-6f)
				return identity;
			Vector3 f = forward / forward.magnitude;
			Vector3 r = Vector3.Cross(up, f);
			if (r.magnitude < 1e-6f)
				r = Vector3.right;
			r = r / r.magnitude;
			Vector3 u = Vector3.Cross(f, r);
			// Rotation matrix with columns r, u, f turned into a quaternion.
			float trace = r.x + u.y + f.z;
			if (trace > 0)
			{
				float s = (float) Math.Sqrt(trace + 1) * 2;
				return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
			}
			if (r.x > u.y && r.x > f.z)
			{
				float s = (float) Math.Sqrt(1 + r.x - u.y - f.z) * 2;
				return new Quaternion(s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			if (u.y > f.z)
			{
				float s = (float) Math.Sqrt(1 + u.y - r.x - f.z) * 2;
				return new Quaternion((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			float t = (float) Math.Sqrt(1 + f.z - r.x - u.y) * 2;
			return new Quaternion((f.x + r.z) / t, (f.y + u.z) / t, t / 4, (r.y - u.x) / t);
		}

		public Vector3 eulerAngles
		{
			get
			{
				double sinX = 2 * (w * x - y * z);
				double ex, ey, ez;
				if (Math.Abs(sinX) > 0.99999)
				{
					ex = Math.Sign(sinX) * Math.PI / 2;
					ey = Math.Atan2(-2 * (x * z - w * y), 1 - 2 * (y * y + z * z));
					ez = 0;
				}
				else
				{
					ex = Math.Asin(sinX);
					ey = Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
					ez = Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				}
				return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
			}
		}

		static float Degrees (double radians)
		{
			double d = radians * 180 / Math.PI % 360;
			if (d < 0)
				d += 360;
			if (d > 359.9995)
				d = 0;
			return (float) d;
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Vector3 axis = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(axis, v) * 2;
			return v + t * q.w + Vector3.Cross(axis, t);
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color black { get { return new Color(0, 0, 0, 1); } }
		public static Color red { get { return new Color(1, 0, 0, 1); } }
		public static Color green { get { return new Color(0, 1, 0, 1); } }
		public static Color blue { get { return new Color(0, 0, 1, 1); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f, 1); } }
		public static Color cyan { get { return new Color(0, 1, 1, 1); } }
		public static Color magenta { get { return new Color(1, 0, 1, 1); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f, 1); } }

		public override string ToString ()
		{
			return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public static class Mathf
	{
		public static float Sqrt (float f) { return (float) Math.Sqrt(f); }
		public static float Pow (float f, float p) { return (float) Math.Pow(f, p); }
		public static float Abs (float f) { return Math.Abs(f); }
		public static float Max (float a, float b) { return Math.Max(a, b); }
		public static float Clamp (float value, float min, float max) { return Math.Max(min, Math.Min(max, value)); }

		/// <summary>
		/// Eases an angle toward target through the shorter way round, a critically damped spring
		/// that arrives in about smoothTime seconds of Time.deltaTime frames.
		/// </summary>
		public static float SmoothDampAngle (float current, float target, ref float currentVelocity, float smoothTime)
		{
			float delta = (target - current) % 360;
			if (delta < 0)
				delta += 360;
			if (delta > 180)
				delta -= 360;
			target = current + delta;
			smoothTime = Math.Max(0.0001f, smoothTime);
			float omega = 2 / smoothTime;
			float step = omega * Time.deltaTime;
			float decay = 1 / (1 + step + 0.48f * step * step + 0.235f * step * step * step);
			float change = current - target;
			float temp = (currentVelocity + omega * change) * Time.deltaTime;
			currentVelocity = (currentVelocity - omega * temp) * decay;
			float output = target + (change + temp) * decay;
			if ((target - current > 0) == (output > target))
			{
				output = target;
				currentVelocity = 0;
			}
			return output;
		}
	}

	public static class Random
	{
		internal static System.Random generator = new System.Random();

		/// <summary>An int from min up to, not including, max.</summary>
		public static int Range (int min, int max)
		{
			return max <= min ? min : generator.Next(min, max);
		}
	}
}
