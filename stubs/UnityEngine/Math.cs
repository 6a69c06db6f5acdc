// Stand-in for the Unity engine: vectors, rotations, screen rectangles and rays.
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

		internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z)
		{
		}

		internal N.Vector3 n => new N.Vector3(x, y, z);
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.n + b.n);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.n - b.n);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.n);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.n * d);

		public static float Distance(Vector3 a, Vector3 b) => N.Vector3.Distance(a.n, b.n);

		public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
	}

	public struct Quaternion
	{
		N.Quaternion q;

		public static Quaternion identity => new Quaternion { q = N.Quaternion.Identity };

		public static Quaternion LookRotation(Vector3 forward, Vector3? upwards = null)
		{
			if (forward.n == N.Vector3.Zero)
			{
				return identity;
			}
			var f = N.Vector3.Normalize(forward.n);
			var right = N.Vector3.Zero;
			foreach (var up in new[] { (upwards ?? Vector3.up).n, N.Vector3.UnitY, N.Vector3.UnitX })
			{
				right = N.Vector3.Cross(up, f);
				if (right.LengthSquared() > 1e-9f)
				{
					break;
				}
			}
			right = N.Vector3.Normalize(right);
			var u = N.Vector3.Cross(f, right);
			var turn = new N.Matrix4x4(right.X, right.Y, right.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1);
			return new Quaternion { q = N.Quaternion.CreateFromRotationMatrix(turn) };
		}

		public static Vector3 operator *(Quaternion rotation, Vector3 point) => new Vector3(N.Vector3.Transform(point.n, rotation.q));
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		internal bool Contains(float px, float py) => px >= x && px < x + width && py >= y && py < y + height;

		public override string ToString() => $"({x}, {y}, {width}, {height})";
	}

	public struct Ray
	{
		public Vector3 origin, direction;
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
	}
}
