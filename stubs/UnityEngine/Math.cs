// A stand-in for the engine (UnityEngine): vectors, rotations and the transform, handed on to
// System.Numerics. Not the engine; only what the scripts and their host call.
using System;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 back => new Vector3(0, 0, -1);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);

		internal N.Vector3 ToNumerics() => new N.Vector3(x, y, z);
		internal static Vector3 From(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
	}

	public struct Quaternion
	{
		const float Deg = MathF.PI / 180;

		public float x, y, z, w;

		public static Quaternion identity => From(N.Quaternion.Identity);

		/// <summary>Degrees, applied z, then x, then y.</summary>
		public static Quaternion Euler(float x, float y, float z) => From(N.Quaternion.CreateFromYawPitchRoll(y * Deg, x * Deg, z * Deg));

		public Vector3 eulerAngles => new Vector3(
			Angle(MathF.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1))),
			Angle(MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))),
			Angle(MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));

		public static Vector3 operator *(Quaternion q, Vector3 v) => Vector3.From(N.Vector3.Transform(v.ToNumerics(), q.ToNumerics()));

		static float Angle(float radians) => (radians / Deg % 360 + 360) % 360;

		internal N.Quaternion ToNumerics() => new N.Quaternion(x, y, z, w);
		internal static Quaternion From(N.Quaternion q) => new Quaternion { x = q.X, y = q.Y, z = q.Z, w = q.W };
	}

	public class Transform
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

		/// <summary>Turns forward (0, 0, 1) towards worldPosition, with up leaning towards worldUp.</summary>
		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			// CreateWorld takes its forward as -z, so the target's opposite gives +z towards it.
			N.Matrix4x4 world = N.Matrix4x4.CreateWorld(N.Vector3.Zero, position.ToNumerics() - worldPosition.ToNumerics(), worldUp.ToNumerics());
			rotation = Quaternion.From(N.Quaternion.CreateFromRotationMatrix(world));
		}
	}
}
