// Stand-in for the Unity engine (not Unity's code): vectors, rotations, matrices, colours, rects,
// bounds, rays, random numbers and layer masks, with the math done for real. Only what ATLAS calls.
using System;
using System.Globalization;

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

		public static Vector2 zero { get { return new Vector2(0f, 0f); } }
		public static Vector2 one { get { return new Vector2(1f, 1f); } }

		internal float sqrMagnitude { get { return x * x + y * y; } }
		internal float magnitude { get { return Mathf.Sqrt(sqrMagnitude); } }

		public Vector2 normalized
		{
			get
			{
				float m = magnitude;
				return m > 1e-5f ? new Vector2(x / m, y / m) : zero;
			}
		}

		internal static float Dot(Vector2 a, Vector2 b) { return a.x * b.x + a.y * b.y; }
		public static float Distance(Vector2 a, Vector2 b) { return (a - b).magnitude; }

		// Unsigned angle in degrees.
		public static float Angle(Vector2 from, Vector2 to)
		{
			return Mathf.Acos(Mathf.Clamp(Dot(from.normalized, to.normalized), -1f, 1f)) * Mathf.Rad2Deg;
		}

		public static Vector2 Lerp(Vector2 a, Vector2 b, float t)
		{
			t = Mathf.Clamp01(t);
			return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
		}

		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }

		public override bool Equals(object other) { return other is Vector2 v && x.Equals(v.x) && y.Equals(v.y); }
		public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2); }
		public override string ToString() { return Fmt.Of("({0:F1}, {1:F1})", x, y); }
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

		public Vector3(float x, float y)
		{
			this.x = x;
			this.y = y;
			z = 0f;
		}

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
		public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
		internal static Vector3 right { get { return new Vector3(1f, 0f, 0f); } }
		internal static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }

		internal float sqrMagnitude { get { return x * x + y * y + z * z; } }
		internal float magnitude { get { return Mathf.Sqrt(sqrMagnitude); } }

		public Vector3 normalized
		{
			get
			{
				float m = magnitude;
				return m > 1e-5f ? this / m : zero;
			}
		}

		public void Normalize()
		{
			this = normalized;
		}

		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }

		public static Vector3 Cross(Vector3 a, Vector3 b)
		{
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

		// Unsigned angle in degrees.
		public static float Angle(Vector3 from, Vector3 to)
		{
			return Mathf.Acos(Mathf.Clamp(Dot(from.normalized, to.normalized), -1f, 1f)) * Mathf.Rad2Deg;
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Mathf.Clamp01(t);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		internal static Vector3 Min(Vector3 a, Vector3 b) { return new Vector3(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Min(a.z, b.z)); }
		internal static Vector3 Max(Vector3 a, Vector3 b) { return new Vector3(Math.Max(a.x, b.x), Math.Max(a.y, b.y), Math.Max(a.z, b.z)); }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 1e-10f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }

		public override bool Equals(object other) { return other is Vector3 v && x.Equals(v.x) && y.Equals(v.y) && z.Equals(v.z); }
		public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2); }
		public override string ToString() { return Fmt.Of("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Vector4
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Vector4(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Vector4 zero { get { return new Vector4(0f, 0f, 0f, 0f); } }

		internal static float SqrDistance(Vector4 a, Vector4 b)
		{
			float dx = a.x - b.x, dy = a.y - b.y, dz = a.z - b.z, dw = a.w - b.w;
			return dx * dx + dy * dy + dz * dz + dw * dw;
		}

		public static bool operator ==(Vector4 a, Vector4 b) { return SqrDistance(a, b) < 1e-10f; }
		public static bool operator !=(Vector4 a, Vector4 b) { return !(a == b); }
		public static implicit operator Vector3(Vector4 v) { return new Vector3(v.x, v.y, v.z); }

		public override bool Equals(object other) { return other is Vector4 v && x.Equals(v.x) && y.Equals(v.y) && z.Equals(v.z) && w.Equals(v.w); }
		public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2) ^ (w.GetHashCode() >> 1); }
		public override string ToString() { return Fmt.Of("({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, z, w); }
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

		internal static float Dot(Quaternion a, Quaternion b) { return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w; }

		// Rotation of angle degrees around axis.
		internal static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			Vector3 n = axis.normalized;
			float half = angle * Mathf.Deg2Rad * 0.5f;
			float s = Mathf.Sin(half);
			return new Quaternion(n.x * s, n.y * s, n.z * s, Mathf.Cos(half));
		}

		// Unity's order: z degrees around z, then x around x, then y around y.
		public static Quaternion Euler(float x, float y, float z)
		{
			return AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
		}

		// The rotation that takes +z to forward and +y as close to upwards as it can.
		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
		{
			Vector3 f = forward.normalized;
			if (f == Vector3.zero) return identity;
			Vector3 r = Vector3.Cross(upwards, f);
			if (r.sqrMagnitude < 1e-12f) return FromToRotation(Vector3.forward, f);
			r = r.normalized;
			Vector3 u = Vector3.Cross(f, r);
			return FromBasis(r, u, f);
		}

		internal static Quaternion FromToRotation(Vector3 from, Vector3 to)
		{
			Vector3 a = from.normalized, b = to.normalized;
			float d = Vector3.Dot(a, b);
			if (d < -0.999999f)
			{
				Vector3 axis = Vector3.Cross(Vector3.right, a);
				if (axis.sqrMagnitude < 1e-6f) axis = Vector3.Cross(Vector3.up, a);
				return AngleAxis(180f, axis);
			}
			Vector3 c = Vector3.Cross(a, b);
			return Normalized(new Quaternion(c.x, c.y, c.z, 1f + d));
		}

		// Quaternion of the rotation whose matrix has columns r, u, f.
		static Quaternion FromBasis(Vector3 r, Vector3 u, Vector3 f)
		{
			float trace = r.x + u.y + f.z;
			Quaternion q;
			if (trace > 0f)
			{
				float s = Mathf.Sqrt(trace + 1f) * 2f;
				q = new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, 0.25f * s);
			}
			else if (r.x > u.y && r.x > f.z)
			{
				float s = Mathf.Sqrt(1f + r.x - u.y - f.z) * 2f;
				q = new Quaternion(0.25f * s, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			else if (u.y > f.z)
			{
				float s = Mathf.Sqrt(1f + u.y - r.x - f.z) * 2f;
				q = new Quaternion((u.x + r.y) / s, 0.25f * s, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			else
			{
				float s = Mathf.Sqrt(1f + f.z - r.x - u.y) * 2f;
				q = new Quaternion((f.x + r.z) / s, (f.y + u.z) / s, 0.25f * s, (r.y - u.x) / s);
			}
			return Normalized(q);
		}

		static Quaternion Normalized(Quaternion q)
		{
			float m = Mathf.Sqrt(Dot(q, q));
			return m < 1e-12f ? identity : new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			// v + 2w(q×v) + 2q×(q×v)
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = 2f * Vector3.Cross(u, v);
			return v + q.w * t + Vector3.Cross(u, t);
		}

		public static bool operator ==(Quaternion a, Quaternion b) { return Dot(a, b) > 0.999999f; }
		public static bool operator !=(Quaternion a, Quaternion b) { return !(a == b); }

		public override bool Equals(object other) { return other is Quaternion q && x.Equals(q.x) && y.Equals(q.y) && z.Equals(q.z) && w.Equals(q.w); }
		public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2) ^ (w.GetHashCode() >> 1); }
		public override string ToString() { return Fmt.Of("({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, z, w); }
	}

	public struct Matrix4x4
	{
		// mRC: row R, column C. The project reads and writes these four; the rest are for the stand-in.
		public float m00;
		public float m11;
		public float m03;
		public float m13;
		internal float m01, m02, m10, m12, m20, m21, m22, m23, m30, m31, m32, m33;

		internal float this[int row, int col]
		{
			get
			{
				switch (row * 4 + col)
				{
					case 0: return m00; case 1: return m01; case 2: return m02; case 3: return m03;
					case 4: return m10; case 5: return m11; case 6: return m12; case 7: return m13;
					case 8: return m20; case 9: return m21; case 10: return m22; case 11: return m23;
					case 12: return m30; case 13: return m31; case 14: return m32; case 15: return m33;
					default: throw new IndexOutOfRangeException("Invalid matrix index!");
				}
			}
			set
			{
				switch (row * 4 + col)
				{
					case 0: m00 = value; break; case 1: m01 = value; break; case 2: m02 = value; break; case 3: m03 = value; break;
					case 4: m10 = value; break; case 5: m11 = value; break; case 6: m12 = value; break; case 7: m13 = value; break;
					case 8: m20 = value; break; case 9: m21 = value; break; case 10: m22 = value; break; case 11: m23 = value; break;
					case 12: m30 = value; break; case 13: m31 = value; break; case 14: m32 = value; break; case 15: m33 = value; break;
					default: throw new IndexOutOfRangeException("Invalid matrix index!");
				}
			}
		}

		internal static Matrix4x4 identity
		{
			get
			{
				var m = new Matrix4x4();
				m.m00 = m.m11 = m.m22 = m.m33 = 1f;
				return m;
			}
		}

		// Translation, then rotation, then scale: TRS * p = pos + q * (s ⊙ p).
		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
		{
			Vector3 c0 = q * new Vector3(s.x, 0f, 0f);
			Vector3 c1 = q * new Vector3(0f, s.y, 0f);
			Vector3 c2 = q * new Vector3(0f, 0f, s.z);
			var m = new Matrix4x4();
			m.m00 = c0.x; m.m01 = c1.x; m.m02 = c2.x; m.m03 = pos.x;
			m.m10 = c0.y; m.m11 = c1.y; m.m12 = c2.y; m.m13 = pos.y;
			m.m20 = c0.z; m.m21 = c1.z; m.m22 = c2.z; m.m23 = pos.z;
			m.m33 = 1f;
			return m;
		}

		public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b)
		{
			var m = new Matrix4x4();
			for (int r = 0; r < 4; r++)
				for (int c = 0; c < 4; c++)
					m[r, c] = a[r, 0] * b[0, c] + a[r, 1] * b[1, c] + a[r, 2] * b[2, c] + a[r, 3] * b[3, c];
			return m;
		}

		internal Vector3 MultiplyPoint3x4(Vector3 p)
		{
			return new Vector3(
				m00 * p.x + m01 * p.y + m02 * p.z + m03,
				m10 * p.x + m11 * p.y + m12 * p.z + m13,
				m20 * p.x + m21 * p.y + m22 * p.z + m23);
		}

		// The inverse (Gauss-Jordan with partial pivoting); all zeros when the matrix is singular, as Unity.
		internal Matrix4x4 inverse
		{
			get
			{
				var a = new double[4, 8];
				for (int r = 0; r < 4; r++)
				{
					for (int c = 0; c < 4; c++) a[r, c] = this[r, c];
					a[r, 4 + r] = 1.0;
				}
				for (int col = 0; col < 4; col++)
				{
					int pivot = col;
					for (int r = col + 1; r < 4; r++) if (Math.Abs(a[r, col]) > Math.Abs(a[pivot, col])) pivot = r;
					if (Math.Abs(a[pivot, col]) < 1e-12) return new Matrix4x4();
					if (pivot != col)
						for (int c = 0; c < 8; c++) { double t = a[col, c]; a[col, c] = a[pivot, c]; a[pivot, c] = t; }
					double d = a[col, col];
					for (int c = 0; c < 8; c++) a[col, c] /= d;
					for (int r = 0; r < 4; r++)
					{
						if (r == col || a[r, col] == 0.0) continue;
						double f = a[r, col];
						for (int c = 0; c < 8; c++) a[r, c] -= f * a[col, c];
					}
				}
				var m = new Matrix4x4();
				for (int r = 0; r < 4; r++)
					for (int c = 0; c < 4; c++) m[r, c] = (float)a[r, 4 + c];
				return m;
			}
		}

		public override string ToString()
		{
			return Fmt.Of("{0:F5}\t{1:F5}\t{2:F5}\t{3:F5}\n{4:F5}\t{5:F5}\t{6:F5}\t{7:F5}\n{8:F5}\t{9:F5}\t{10:F5}\t{11:F5}\n{12:F5}\t{13:F5}\t{14:F5}\t{15:F5}\n",
				m00, m01, m02, m03, m10, m11, m12, m13, m20, m21, m22, m23, m30, m31, m32, m33);
		}
	}

	public struct Mathf
	{
		public const float PI = (float)Math.PI;
		internal const float Deg2Rad = PI / 180f;
		internal const float Rad2Deg = 180f / PI;

		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
		internal static float Acos(float f) { return (float)Math.Acos(f); }
		public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }

		public static float Min(float a, float b) { return a < b ? a : b; }
		public static int Min(int a, int b) { return a < b ? a : b; }
		public static float Min(params float[] values)
		{
			if (values.Length == 0) return 0f;
			float m = values[0];
			for (int i = 1; i < values.Length; i++) if (values[i] < m) m = values[i];
			return m;
		}

		public static float Max(float a, float b) { return a > b ? a : b; }
		public static int Max(int a, int b) { return a > b ? a : b; }
		public static float Max(params float[] values)
		{
			if (values.Length == 0) return 0f;
			float m = values[0];
			for (int i = 1; i < values.Length; i++) if (values[i] > m) m = values[i];
			return m;
		}

		// 1 for zero and positive numbers, -1 for negative ones.
		public static float Sign(float f) { return f >= 0f ? 1f : -1f; }

		// Halves round to the even neighbour (2.5 -> 2, 3.5 -> 4), as in Unity.
		public static float Round(float f) { return (float)Math.Round(f, MidpointRounding.ToEven); }
		public static int RoundToInt(float f) { return (int)Math.Round(f, MidpointRounding.ToEven); }
		public static float Floor(float f) { return (float)Math.Floor(f); }
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
		public static float Ceil(float f) { return (float)Math.Ceiling(f); }
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }

		public static float Clamp(float value, float min, float max)
		{
			if (value < min) return min;
			if (value > max) return max;
			return value;
		}

		public static int Clamp(int value, int min, int max)
		{
			if (value < min) return min;
			if (value > max) return max;
			return value;
		}

		public static float Clamp01(float value)
		{
			if (value < 0f) return 0f;
			if (value > 1f) return 1f;
			return value;
		}

		// t is clamped to [0, 1].
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }

		// Loops t into [0, length).
		public static float Repeat(float t, float length) { return Clamp(t - Floor(t / length) * length, 0f, length); }

		// Eased (Hermite) interpolation from from to to; t clamped to [0, 1].
		public static float SmoothStep(float from, float to, float t)
		{
			t = Clamp01(t);
			t = -2f * t * t * t + 3f * t * t;
			return to * t + from * (1f - t);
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

		public Color(float r, float g, float b) : this(r, g, b, 1f) { }

		public static Color red { get { return new Color(1f, 0f, 0f, 1f); } }
		public static Color green { get { return new Color(0f, 1f, 0f, 1f); } }
		public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
		public static Color black { get { return new Color(0f, 0f, 0f, 1f); } }
		public static Color cyan { get { return new Color(0f, 1f, 1f, 1f); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f, 1f); } }
		public static Color grey { get { return new Color(0.5f, 0.5f, 0.5f, 1f); } }
		public static Color clear { get { return new Color(0f, 0f, 0f, 0f); } }

		// t is clamped to [0, 1].
		public static Color Lerp(Color a, Color b, float t)
		{
			t = Mathf.Clamp01(t);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}

		public static Color operator +(Color a, Color b) { return new Color(a.r + b.r, a.g + b.g, a.b + b.b, a.a + b.a); }
		public static Color operator -(Color a, Color b) { return new Color(a.r - b.r, a.g - b.g, a.b - b.b, a.a - b.a); }
		public static Color operator *(Color a, float d) { return new Color(a.r * d, a.g * d, a.b * d, a.a * d); }
		public static bool operator ==(Color a, Color b) { return Vector4.SqrDistance(new Vector4(a.r, a.g, a.b, a.a), new Vector4(b.r, b.g, b.b, b.a)) < 1e-10f; }
		public static bool operator !=(Color a, Color b) { return !(a == b); }

		public override bool Equals(object other) { return other is Color c && r.Equals(c.r) && g.Equals(c.g) && b.Equals(c.b) && a.Equals(c.a); }
		public override int GetHashCode() { return r.GetHashCode() ^ (g.GetHashCode() << 2) ^ (b.GetHashCode() >> 2) ^ (a.GetHashCode() >> 1); }
		public override string ToString() { return Fmt.Of("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public struct Rect
	{
		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public float x { get; set; }
		public float y { get; set; }
		public float width { get; set; }
		public float height { get; set; }
		internal float xMax { get { return x + width; } }
		internal float yMax { get { return y + height; } }

		// Left and top edges inside, right and bottom edges outside.
		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < xMax && point.y >= y && point.y < yMax;
		}

		public bool Contains(Vector3 point)
		{
			return point.x >= x && point.x < xMax && point.y >= y && point.y < yMax;
		}

		public override string ToString() { return Fmt.Of("(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", x, y, width, height); }
	}

	public struct Bounds
	{
		Vector3 _center;
		Vector3 _extents;

		public Bounds(Vector3 center, Vector3 size)
		{
			_center = center;
			_extents = size * 0.5f;
		}

		public Vector3 center { get { return _center; } set { _center = value; } }
		public Vector3 size { get { return _extents * 2f; } set { _extents = value * 0.5f; } }
		internal Vector3 extents { get { return _extents; } set { _extents = value; } }
		internal Vector3 min { get { return _center - _extents; } }
		internal Vector3 max { get { return _center + _extents; } }

		internal void SetMinMax(Vector3 min, Vector3 max)
		{
			_extents = (max - min) * 0.5f;
			_center = min + _extents;
		}

		// Grows the box by amount along each axis (amount / 2 on each side).
		public void Expand(float amount)
		{
			_extents += new Vector3(amount, amount, amount) * 0.5f;
		}

		internal void Encapsulate(Vector3 point)
		{
			SetMinMax(Vector3.Min(min, point), Vector3.Max(max, point));
		}

		public void Encapsulate(Bounds bounds)
		{
			Encapsulate(bounds.center - bounds.extents);
			Encapsulate(bounds.center + bounds.extents);
		}

		// Points on the faces count as inside.
		public bool Contains(Vector3 point)
		{
			Vector3 lo = min, hi = max;
			return point.x >= lo.x && point.x <= hi.x && point.y >= lo.y && point.y <= hi.y && point.z >= lo.z && point.z <= hi.z;
		}

		public override string ToString() { return "Center: " + _center + ", Extents: " + _extents; }
	}

	public struct Ray
	{
		Vector3 _origin;
		Vector3 _direction;

		// The direction is normalized.
		public Ray(Vector3 origin, Vector3 direction)
		{
			_origin = origin;
			_direction = direction.normalized;
		}

		public Vector3 origin { get { return _origin; } }
		public Vector3 direction { get { return _direction; } }

		internal Vector3 GetPoint(float distance) { return _origin + _direction * distance; }

		public override string ToString() { return "Origin: " + _origin + ", Dir: " + _direction; }
	}

	public sealed class Random
	{
		static readonly System.Random rng = new System.Random();

		// In [0, 1].
		public static float value { get { lock (rng) return (float)rng.NextDouble(); } }

		// min inclusive, max exclusive; min when they are equal; in (max, min] when max < min.
		public static int Range(int min, int max)
		{
			lock (rng)
			{
				if (max > min) return min + rng.Next(max - min);
				if (max < min) return min - rng.Next(min - max);
				return min;
			}
		}
	}

	public struct LayerMask
	{
		int _mask;

		// Unity's built-in layers; a project's own layers are set in its editor, which this program has none of.
		public static int NameToLayer(string layerName)
		{
			switch (layerName)
			{
				case "Default": return 0;
				case "TransparentFX": return 1;
				case "Ignore Raycast": return 2;
				case "Water": return 4;
				case "UI": return 5;
				default: return -1;
			}
		}

		public static implicit operator int(LayerMask mask) { return mask._mask; }
		public static implicit operator LayerMask(int intVal) { return new LayerMask { _mask = intVal }; }
	}

	// Unity writes numbers in its ToString()s the same way whatever the machine's culture.
	static class Fmt
	{
		internal static string Of(string format, params object[] args) { return string.Format(CultureInfo.InvariantCulture, format, args); }
	}
}
