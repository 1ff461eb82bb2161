// Stand-in for the Unity engine: the value types and maths that the project calls, as plain C#.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float _x, float _y) { x = _x; y = _y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static Vector2 one { get { return new Vector2(1, 1); } }
		public static Vector2 operator +(Vector2 _a, Vector2 _b) { return new Vector2(_a.x + _b.x, _a.y + _b.y); }
		public static Vector2 operator -(Vector2 _a, Vector2 _b) { return new Vector2(_a.x - _b.x, _a.y - _b.y); }
		public static Vector2 operator *(Vector2 _a, float _f) { return new Vector2(_a.x * _f, _a.y * _f); }
		public static Vector2 operator *(float _f, Vector2 _a) { return _a * _f; }
		public static implicit operator Vector3(Vector2 _v) { return new Vector3(_v.x, _v.y, 0); }
		/// <summary>
		/// "0.##" drops trailing zeros and prints whole numbers without a decimal point, so (1, 2)
		/// prints as "(1, 2)", unlike Unity, which pads to fixed decimals such as "(1.00, 2.00)";
		/// Vector3 and Color below format the same way.
		/// </summary>
		public override string ToString() { return "(" + x.ToString("0.##") + ", " + y.ToString("0.##") + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float _x, float _y, float _z) { x = _x; y = _y; z = _z; }
		public Vector3(float _x, float _y) { x = _x; y = _y; z = 0; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
		public void Normalize() { this = normalized; }
		public static Vector3 Scale(Vector3 _a, Vector3 _b) { return new Vector3(_a.x * _b.x, _a.y * _b.y, _a.z * _b.z); }
		public static float Dot(Vector3 _a, Vector3 _b) { return _a.x * _b.x + _a.y * _b.y + _a.z * _b.z; }
		public static Vector3 Cross(Vector3 _a, Vector3 _b) { return new Vector3(_a.y * _b.z - _a.z * _b.y, _a.z * _b.x - _a.x * _b.z, _a.x * _b.y - _a.y * _b.x); }
		public static Vector3 operator +(Vector3 _a, Vector3 _b) { return new Vector3(_a.x + _b.x, _a.y + _b.y, _a.z + _b.z); }
		public static Vector3 operator -(Vector3 _a, Vector3 _b) { return new Vector3(_a.x - _b.x, _a.y - _b.y, _a.z - _b.z); }
		public static Vector3 operator -(Vector3 _a) { return new Vector3(-_a.x, -_a.y, -_a.z); }
		public static Vector3 operator *(Vector3 _a, float _f) { return new Vector3(_a.x * _f, _a.y * _f, _a.z * _f); }
		public static Vector3 operator *(float _f, Vector3 _a) { return _a * _f; }
		public static Vector3 operator /(Vector3 _a, float _f) { return new Vector3(_a.x / _f, _a.y / _f, _a.z / _f); }
		public static implicit operator Vector2(Vector3 _v) { return new Vector2(_v.x, _v.y); }
		public override string ToString() { return "(" + x.ToString("0.##") + ", " + y.ToString("0.##") + ", " + z.ToString("0.##") + ")"; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float _x, float _y, float _z, float _w) { x = _x; y = _y; z = _z; w = _w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion AngleAxis(float _angle, Vector3 _axis)
		{
			Vector3 a = _axis.normalized;
			float h = _angle * Mathf.Deg2Rad / 2, s = Mathf.Sin(h);
			return new Quaternion(a.x * s, a.y * s, a.z * s, Mathf.Cos(h));
		}

		// Unity's order: z, then x, then y
		public static Quaternion Euler(float _x, float _y, float _z)
		{
			return AngleAxis(_y, new Vector3(0, 1, 0)) * AngleAxis(_x, new Vector3(1, 0, 0)) * AngleAxis(_z, new Vector3(0, 0, 1));
		}
		public static Quaternion Euler(Vector3 _e) { return Euler(_e.x, _e.y, _e.z); }

		public Vector3 eulerAngles
		{
			get
			{
				float sx = Mathf.Clamp(2 * (w * x - y * z), -1, 1);
				float ex = (float)Math.Asin(sx);
				float ey = (float)Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				float ez = (float)Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				return new Vector3(deg(ex), deg(ey), deg(ez));
			}
		}
		private static float deg(float _rad) { float d = _rad * Mathf.Rad2Deg; return d < 0 ? d + 360 : d; }

		public static Quaternion Inverse(Quaternion _q) { return new Quaternion(-_q.x, -_q.y, -_q.z, _q.w); }

		public static Quaternion FromToRotation(Vector3 _from, Vector3 _to)
		{
			Vector3 f = _from.normalized, t = _to.normalized;
			float d = Vector3.Dot(f, t);
			if (d < -0.9999f)
				return AngleAxis(180, Math.Abs(f.x) < 0.9f ? Vector3.Cross(f, new Vector3(1, 0, 0)) : Vector3.Cross(f, new Vector3(0, 1, 0)));
			Vector3 c = Vector3.Cross(f, t);
			return normalize(new Quaternion(c.x, c.y, c.z, 1 + d));
		}

		public static Quaternion Lerp(Quaternion _a, Quaternion _b, float _t)
		{
			float t = Mathf.Clamp01(_t), s = (_a.x * _b.x + _a.y * _b.y + _a.z * _b.z + _a.w * _b.w) < 0 ? -1 : 1;
			return normalize(new Quaternion(_a.x + (s * _b.x - _a.x) * t, _a.y + (s * _b.y - _a.y) * t, _a.z + (s * _b.z - _a.z) * t, _a.w + (s * _b.w - _a.w) * t));
		}

		private static Quaternion normalize(Quaternion _q)
		{
			float m = (float)Math.Sqrt(_q.x * _q.x + _q.y * _q.y + _q.z * _q.z + _q.w * _q.w);
			return new Quaternion(_q.x / m, _q.y / m, _q.z / m, _q.w / m);
		}

		public static Quaternion operator *(Quaternion _a, Quaternion _b)
		{
			return new Quaternion(_a.w * _b.x + _a.x * _b.w + _a.y * _b.z - _a.z * _b.y,
			                      _a.w * _b.y + _a.y * _b.w + _a.z * _b.x - _a.x * _b.z,
			                      _a.w * _b.z + _a.z * _b.w + _a.x * _b.y - _a.y * _b.x,
			                      _a.w * _b.w - _a.x * _b.x - _a.y * _b.y - _a.z * _b.z);
		}

		public static Vector3 operator *(Quaternion _q, Vector3 _v)
		{
			Vector3 u = new Vector3(_q.x, _q.y, _q.z);
			Vector3 t = 2 * Vector3.Cross(u, _v);
			return _v + _q.w * t + Vector3.Cross(u, t);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float _r, float _g, float _b, float _a) { r = _r; g = _g; b = _b; a = _a; }
		public Color(float _r, float _g, float _b) : this(_r, _g, _b, 1) {}
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color black { get { return new Color(0, 0, 0); } }
		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color blue { get { return new Color(0, 0, 1); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }
		public static Color magenta { get { return new Color(1, 0, 1); } }
		public override string ToString() { return "RGBA(" + r.ToString("0.##") + ", " + g.ToString("0.##") + ", " + b.ToString("0.##") + ", " + a.ToString("0.##") + ")"; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float _x, float _y, float _w, float _h) { x = _x; y = _y; width = _w; height = _h; }
		public bool Contains(Vector2 _p) { return _p.x >= x && _p.x < x + width && _p.y >= y && _p.y < y + height; }
		/// <summary>
		/// Truncated to ints as "x,y wxh", unlike Unity's Rect.ToString, which labels each field as
		/// in "(x:1.00, y:2.00, width:3.00, height:4.00)".
		/// </summary>
		public override string ToString() { return (int)x + "," + (int)y + " " + (int)width + "x" + (int)height; }
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI / 180f;
		public const float Rad2Deg = 180f / PI;
		public static float Sin(float _f) { return (float)Math.Sin(_f); }
		public static float Cos(float _f) { return (float)Math.Cos(_f); }
		public static float Exp(float _f) { return (float)Math.Exp(_f); }
		public static float Pow(float _f, float _p) { return (float)Math.Pow(_f, _p); }
		public static float Clamp(float _f, float _min, float _max) { return Math.Max(_min, Math.Min(_max, _f)); }
		public static float Clamp01(float _f) { return Clamp(_f, 0, 1); }
		public static float Lerp(float _a, float _b, float _t) { return _a + (_b - _a) * Clamp01(_t); }
	}

	public static class Random
	{
		private static System.Random sRandom = new System.Random();
		/// <summary>
		/// NextDouble is always below 1, so this stub never returns 1.0, unlike Unity, whose
		/// Random.value range includes both 0 and 1; nothing here lets the seed be set.
		/// </summary>
		public static float value { get { return (float)sRandom.NextDouble(); } }
	}

	/// <summary>
	/// The members of these enums are numbered from zero in the order written, so casting one to
	/// int gives 0, 1 or 2 rather than Unity's own values (such as 276 for LeftArrow, 4 for
	/// MiddleCenter, 3 for Ended).
	/// </summary>
	public enum KeyCode { LeftArrow, RightArrow }
	public enum TextAnchor { MiddleLeft, MiddleCenter, MiddleRight }
	public enum ScaleMode { StretchToFill }
	public enum TouchPhase { Began, Ended, Canceled }
}
