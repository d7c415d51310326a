// Stand-in for Managed DirectX (Microsoft.DirectX): the maths that the game calls, computed for
// real in DirectX's left-handed, row-vector convention.
using System;

namespace Microsoft.DirectX
{
	public class DirectXException : Exception
	{
	}

	public struct Vector3
	{
		public float X;
		public float Y;
		public float Z;

		public Vector3(float valueX, float valueY, float valueZ)
		{
			X = valueX;
			Y = valueY;
			Z = valueZ;
		}
	}

	public struct Matrix
	{
		public float M11, M12, M13, M14, M21, M22, M23, M24, M31, M32, M33, M34, M41, M42, M43, M44;

		Matrix(float[] m)
		{
			M11 = m[0]; M12 = m[1]; M13 = m[2]; M14 = m[3];
			M21 = m[4]; M22 = m[5]; M23 = m[6]; M24 = m[7];
			M31 = m[8]; M32 = m[9]; M33 = m[10]; M34 = m[11];
			M41 = m[12]; M42 = m[13]; M43 = m[14]; M44 = m[15];
		}

		float[] Cells()
		{
			return new float[] { M11, M12, M13, M14, M21, M22, M23, M24, M31, M32, M33, M34, M41, M42, M43, M44 };
		}

		public static Matrix Identity
		{
			get { return Scaling(1, 1, 1); }
		}

		public static Matrix Multiply(Matrix left, Matrix right)
		{
			float[] a = left.Cells(), b = right.Cells(), r = new float[16];
			for (int i = 0; i < 4; i++)
				for (int j = 0; j < 4; j++)
					for (int k = 0; k < 4; k++)
						r[i * 4 + j] += a[i * 4 + k] * b[k * 4 + j];
			return new Matrix(r);
		}

		public static Matrix operator *(Matrix left, Matrix right)
		{
			return Multiply(left, right);
		}

		public static Matrix RotationX(float angle)
		{
			float c = (float) Math.Cos(angle), s = (float) Math.Sin(angle);
			return new Matrix(new float[] { 1, 0, 0, 0, 0, c, s, 0, 0, -s, c, 0, 0, 0, 0, 1 });
		}

		public static Matrix RotationY(float angle)
		{
			float c = (float) Math.Cos(angle), s = (float) Math.Sin(angle);
			return new Matrix(new float[] { c, 0, -s, 0, 0, 1, 0, 0, s, 0, c, 0, 0, 0, 0, 1 });
		}

		public static Matrix Scaling(float x, float y, float z)
		{
			return new Matrix(new float[] { x, 0, 0, 0, 0, y, 0, 0, 0, 0, z, 0, 0, 0, 0, 1 });
		}

		public static Matrix Translation(float x, float y, float z)
		{
			return new Matrix(new float[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, x, y, z, 1 });
		}

		public static Matrix LookAtLH(Vector3 cameraPosition, Vector3 cameraTarget, Vector3 cameraUpVector)
		{
			Vector3 zaxis = Normalize(new Vector3(cameraTarget.X - cameraPosition.X, cameraTarget.Y - cameraPosition.Y, cameraTarget.Z - cameraPosition.Z));
			Vector3 xaxis = Normalize(Cross(cameraUpVector, zaxis));
			Vector3 yaxis = Cross(zaxis, xaxis);
			return new Matrix(new float[] {
				xaxis.X, yaxis.X, zaxis.X, 0,
				xaxis.Y, yaxis.Y, zaxis.Y, 0,
				xaxis.Z, yaxis.Z, zaxis.Z, 0,
				-Dot(xaxis, cameraPosition), -Dot(yaxis, cameraPosition), -Dot(zaxis, cameraPosition), 1 });
		}

		public static Matrix PerspectiveFovLH(float fieldOfViewY, float aspectRatio, float znearPlane, float zfarPlane)
		{
			float yScale = (float) (1 / Math.Tan(fieldOfViewY / 2)), depth = zfarPlane / (zfarPlane - znearPlane);
			return new Matrix(new float[] { yScale / aspectRatio, 0, 0, 0, 0, yScale, 0, 0, 0, 0, depth, 1, 0, 0, -znearPlane * depth, 0 });
		}

		static float Dot(Vector3 a, Vector3 b)
		{
			return a.X * b.X + a.Y * b.Y + a.Z * b.Z;
		}

		static Vector3 Cross(Vector3 a, Vector3 b)
		{
			return new Vector3(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
		}

		static Vector3 Normalize(Vector3 v)
		{
			float length = (float) Math.Sqrt(Dot(v, v));
			return new Vector3(v.X / length, v.Y / length, v.Z / length);
		}
	}

	/// <summary>What a locked vertex buffer hands out: Write stores the vertices in the buffer.</summary>
	public class GraphicsStream
	{
		internal Array Data;

		public void Write(Array value)
		{
			// Keeps a copy of the last array written and replaces any earlier one, whereas
			// Direct3D's GraphicsStream writes at its position and advances it.
			Data = (Array) value.Clone();
		}
	}
}
