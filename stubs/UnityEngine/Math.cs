// Stand-in for Unity's Vector3, Quaternion and Mathf; the vector and rotation math is handed on to System.Numerics.
using System;
using NVector3 = System.Numerics.Vector3;
using NQuaternion = System.Numerics.Quaternion;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward
		{
			get { return new Vector3 (0, 0, 1); }
		}

		public static implicit operator NVector3 (Vector3 v)
		{
			return new NVector3 (v.x, v.y, v.z);
		}

		public static implicit operator Vector3 (NVector3 v)
		{
			return new Vector3 (v.X, v.Y, v.Z);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return NVector3.Add (a, b);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return NVector3.Subtract (a, b);
		}

		public static Vector3 operator * (Vector3 v, float f)
		{
			return NVector3.Multiply (v, f);
		}

		public static float Distance (Vector3 a, Vector3 b)
		{
			return NVector3.Distance (a, b);
		}

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float d = Distance (current, target);
			return d <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / d);
		}
	}

	// Held as Euler angles in degrees, applied in Unity's order (z, then x, then y).
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion Euler (float x, float y, float z)
		{
			return new Quaternion { eulerAngles = new Vector3 (x, y, z) };
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Vector3 r = q.eulerAngles * (MathF.PI / 180);
			return NVector3.Transform (v, NQuaternion.CreateFromYawPitchRoll (r.y, r.x, r.z));
		}
	}

	public static class Mathf
	{
		public static float Lerp (float a, float b, float t)
		{
			return a + (b - a) * Math.Clamp (t, 0f, 1f);
		}

		// Takes the shorter way round, so 350 to 10 goes through 0.
		public static float LerpAngle (float a, float b, float t)
		{
			return Lerp (a, a + ((b - a) % 360 + 540) % 360 - 180, t);
		}

		public static int FloorToInt (float f)
		{
			return (int) MathF.Floor (f);
		}
	}
}
