// Stand-in for Managed DirectX's Microsoft.DirectX.Vector3 and Microsoft.DirectX.Matrix: the vector
// operations and the D3DX matrix builders the examples call, computed for real (row vectors,
// left-handed, as Direct3D).
namespace Microsoft.DirectX
{
	using System;

	/// <summary>
	/// Computes vectors and D3DX-style matrices (row vectors, left-handed); each builder sets only
	/// the cells it needs and leaves the rest zero, and RotationYawPitchRoll composes its rotations
	/// through Multiply.
	/// </summary>
	public struct Vector3
	{
		public float X;
		public float Y;
		public float Z;

		public Vector3(float valueX, float valueY, float valueZ) { X = valueX; Y = valueY; Z = valueZ; }

		public static Vector3 operator -(Vector3 left, Vector3 right) => new Vector3(left.X - right.X, left.Y - right.Y, left.Z - right.Z);

		public static Vector3 operator -(Vector3 vec) => new Vector3(-vec.X, -vec.Y, -vec.Z);

		public static Vector3 Cross(Vector3 left, Vector3 right) =>
			new Vector3(left.Y * right.Z - left.Z * right.Y, left.Z * right.X - left.X * right.Z, left.X * right.Y - left.Y * right.X);

		/// <summary>Scales this vector to length 1.</summary>
		public void Normalize()
		{
			float length = (float)Math.Sqrt(X * X + Y * Y + Z * Z);
			X /= length; Y /= length; Z /= length;
		}

		internal static float Dot(Vector3 left, Vector3 right) => left.X * right.X + left.Y * right.Y + left.Z * right.Z;

		internal static Vector3 Normalized(Vector3 vec) { vec.Normalize(); return vec; }

		public override string ToString() => $"({X}, {Y}, {Z})";
	}

	public struct Matrix
	{
		public float M11, M12, M13, M14;
		public float M21, M22, M23, M24;
		public float M31, M32, M33, M34;
		public float M41, M42, M43, M44;

		/// <summary>
		/// Internal in this stub, whereas Managed DirectX exposes Matrix.Identity publicly.
		/// </summary>
		internal static Matrix Identity => new Matrix { M11 = 1, M22 = 1, M33 = 1, M44 = 1 };

		/// <summary>View matrix of a camera at cameraPosition looking at cameraTarget.</summary>
		public static Matrix LookAtLH(Vector3 cameraPosition, Vector3 cameraTarget, Vector3 cameraUpVector)
		{
			Vector3 z = Vector3.Normalized(cameraTarget - cameraPosition);
			Vector3 x = Vector3.Normalized(Vector3.Cross(cameraUpVector, z));
			Vector3 y = Vector3.Cross(z, x);
			return new Matrix
			{
				M11 = x.X, M12 = y.X, M13 = z.X,
				M21 = x.Y, M22 = y.Y, M23 = z.Y,
				M31 = x.Z, M32 = y.Z, M33 = z.Z,
				M41 = -Vector3.Dot(x, cameraPosition), M42 = -Vector3.Dot(y, cameraPosition), M43 = -Vector3.Dot(z, cameraPosition), M44 = 1
			};
		}

		/// <summary>Projection with a vertical field of view (radians) and an aspect ratio width/height.</summary>
		public static Matrix PerspectiveFovLH(float fieldOfViewY, float aspectRatio, float znearPlane, float zfarPlane)
		{
			float yScale = (float)(1 / Math.Tan(fieldOfViewY / 2));
			return new Matrix
			{
				M11 = yScale / aspectRatio, M22 = yScale,
				M33 = zfarPlane / (zfarPlane - znearPlane), M34 = 1,
				M43 = -znearPlane * zfarPlane / (zfarPlane - znearPlane)
			};
		}

		public static Matrix RotationY(float angle)
		{
			float c = (float)Math.Cos(angle), s = (float)Math.Sin(angle);
			return new Matrix { M11 = c, M13 = -s, M22 = 1, M31 = s, M33 = c, M44 = 1 };
		}

		/// <summary>Roll about z, then pitch about x, then yaw about y.</summary>
		public static Matrix RotationYawPitchRoll(float yaw, float pitch, float roll)
		{
			float c = (float)Math.Cos(pitch), s = (float)Math.Sin(pitch);
			Matrix rotationX = new Matrix { M11 = 1, M22 = c, M23 = s, M32 = -s, M33 = c, M44 = 1 };
			c = (float)Math.Cos(roll); s = (float)Math.Sin(roll);
			Matrix rotationZ = new Matrix { M11 = c, M12 = s, M21 = -s, M22 = c, M33 = 1, M44 = 1 };
			return Multiply(Multiply(rotationZ, rotationX), RotationY(yaw));
		}

		/// <summary>
		/// Private in this stub, whereas Managed DirectX offers Matrix.Multiply and the * operator
		/// publicly.
		/// </summary>
		private static Matrix Multiply(Matrix left, Matrix right)
		{
			float[,] a = left.ToArray(), b = right.ToArray(), p = new float[4, 4];
			for (int i = 0; i < 4; i++)
				for (int j = 0; j < 4; j++)
					for (int k = 0; k < 4; k++)
						p[i, j] += a[i, k] * b[k, j];
			return new Matrix
			{
				M11 = p[0, 0], M12 = p[0, 1], M13 = p[0, 2], M14 = p[0, 3],
				M21 = p[1, 0], M22 = p[1, 1], M23 = p[1, 2], M24 = p[1, 3],
				M31 = p[2, 0], M32 = p[2, 1], M33 = p[2, 2], M34 = p[2, 3],
				M41 = p[3, 0], M42 = p[3, 1], M43 = p[3, 2], M44 = p[3, 3]
			};
		}

		private float[,] ToArray() => new float[4, 4] { { M11, M12, M13, M14 }, { M21, M22, M23, M24 }, { M31, M32, M33, M34 }, { M41, M42, M43, M44 } };
	}
}
