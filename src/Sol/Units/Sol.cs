/*
 * Fills a Direct3D vertex buffer with a flat slab running from -10 to 10 in x and z and from -2 to
 * -1 in y, so its top lies one unit under the origin. Its top face is at the same height as the
 * bottom of a 2-unit cube centred at y = 0. OnCreateDevice allocates the 36-vertex buffer and
 * fills it through OnCreateVertexBuffer. OnResetDevice disables culling and lighting. The other
 * members forward to TObjectHelper for the runtime object behaviour, and the static constructors
 * chain to the unit class.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Borland.Delphi;
using Microsoft.DirectX.Direct3D;

namespace Sol.Units
{
	public sealed class Sol
	{
		static Sol()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			Init();
		}

		public static void Init()
		{
		}
	}
}

namespace Sol
{
	[TUnitName("Sol")]
	public class TSol
	{
		public VertexBuffer FVertexBuffer;

		public TSol()
		{
		}

		public void OnCreateVertexBuffer(object sender, EventArgs e)
		{
			// Six faces with two triangles each give 12 triangles, or 36 vertices.
			CustomVertex.PositionColored[] vertexArray1 = new CustomVertex.PositionColored[36];
			// If sender is not a VertexBuffer, the field becomes null and Lock throws.
			this.FVertexBuffer = (sender as VertexBuffer);
			Microsoft.DirectX.GraphicsStream stream = this.FVertexBuffer.Lock(0, 0, LockFlags.None);
			// The near side at z = -10 is a strip 20 wide and 1 high, from y = -2 to y = -1, drawn
			// as triangles (0,1,2) and (2,1,5).
			vertexArray1[0] = new CustomVertex.PositionColored(-10, -2, -10, Color.Blue.ToArgb());
			vertexArray1[1] = new CustomVertex.PositionColored(10, -2, -10, Color.Blue.ToArgb());
			vertexArray1[2] = new CustomVertex.PositionColored(-10, -1, -10, Color.Blue.ToArgb());
			vertexArray1[3] = vertexArray1[2];
			vertexArray1[4] = vertexArray1[1];
			vertexArray1[5] = new CustomVertex.PositionColored(10, -1, -10, Color.Blue.ToArgb());
			// The far side at z = 10 uses the same order.
			vertexArray1[6] = new CustomVertex.PositionColored(-10, -2, 10, Color.White.ToArgb());
			vertexArray1[7] = new CustomVertex.PositionColored(10, -2, 10, Color.White.ToArgb());
			vertexArray1[8] = new CustomVertex.PositionColored(-10, -1, 10, Color.White.ToArgb());
			vertexArray1[9] = vertexArray1[8];
			vertexArray1[10] = vertexArray1[7];
			vertexArray1[11] = new CustomVertex.PositionColored(10, -1, 10, Color.White.ToArgb());
			// Top surface at y = -1: a 20 by 20 square, and the face most visible from the camera
			// above.
			vertexArray1[12] = new CustomVertex.PositionColored(-10, -1, -10, Color.Green.ToArgb());
			vertexArray1[13] = new CustomVertex.PositionColored(10, -1, -10, Color.Green.ToArgb());
			vertexArray1[14] = new CustomVertex.PositionColored(-10, -1, 10, Color.Green.ToArgb());
			vertexArray1[15] = vertexArray1[14];
			vertexArray1[16] = vertexArray1[13];
			vertexArray1[17] = new CustomVertex.PositionColored(10, -1, 10, Color.Green.ToArgb());
			// The bottom at y = -2 has the same green colour as the top.
			vertexArray1[18] = new CustomVertex.PositionColored(-10, -2, -10, Color.Green.ToArgb());
			vertexArray1[19] = new CustomVertex.PositionColored(10, -2, -10, Color.Green.ToArgb());
			vertexArray1[20] = new CustomVertex.PositionColored(-10, -2, 10, Color.Green.ToArgb());
			vertexArray1[21] = vertexArray1[20];
			vertexArray1[22] = vertexArray1[19];
			vertexArray1[23] = new CustomVertex.PositionColored(10, -2, 10, Color.Green.ToArgb());
			// Side faces at x = 10 and x = -10 span the full depth from z = -10 to 10.
			vertexArray1[24] = new CustomVertex.PositionColored(10, -2, -10, Color.Magenta.ToArgb());
			vertexArray1[25] = new CustomVertex.PositionColored(10, -1, -10, Color.Magenta.ToArgb());
			vertexArray1[26] = new CustomVertex.PositionColored(10, -2, 10, Color.Magenta.ToArgb());
			vertexArray1[27] = vertexArray1[26];
			vertexArray1[28] = vertexArray1[25];
			vertexArray1[29] = new CustomVertex.PositionColored(10, -1, 10, Color.Magenta.ToArgb());
			vertexArray1[30] = new CustomVertex.PositionColored(-10, -2, -10, Color.Gold.ToArgb());
			vertexArray1[31] = new CustomVertex.PositionColored(-10, -1, -10, Color.Gold.ToArgb());
			vertexArray1[32] = new CustomVertex.PositionColored(-10, -2, 10, Color.Gold.ToArgb());
			vertexArray1[33] = vertexArray1[32];
			vertexArray1[34] = vertexArray1[31];
			vertexArray1[35] = new CustomVertex.PositionColored(-10, -1, 10, Color.Gold.ToArgb());
			// All 36 vertices are written before Unlock; drawing a locked buffer is not allowed.
			stream.Write(vertexArray1);
			this.FVertexBuffer.Unlock();
		}

		public void OnCreateDevice(object sender, EventArgs e)
		{
			Device device = sender as Device;
			// Same allocation as the cube: 36 vertices in the default pool, filled immediately
			// afterwards.
			this.FVertexBuffer = new VertexBuffer(typeof(CustomVertex.PositionColored), 36, device, 0, CustomVertex.PositionColored.Format, Pool.Default);
			this.OnCreateVertexBuffer(this.FVertexBuffer, null);
		}

		public void OnResetDevice(object sender, EventArgs e)
		{
			Device device = sender as Device;
			// Culling off makes all faces visible whatever their winding; lighting off shows the
			// vertex colours directly.
			device.RenderState.CullMode = Cull.None;
			device.RenderState.Lighting = false;
		}

		public void Free()
		{
			// Delegates to TObjectHelper, as do the methods below.
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(Borland.Delphi.TClass))]
		public Borland.Delphi.TClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		/// <summary>
		/// Static class-level methods receive the metaclass as Self.
		/// </summary>
		[TMethod(4u)]
		public static string ClassName(TClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		[TMethod(4u)]
		public static bool ClassNameIs(TClass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethod(4u)]
		[return: TAliasType(typeof(Borland.Delphi.TClass))]
		public static Borland.Delphi.TClass ClassParent(TClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		[TMethod(4u)]
		public static System.Type ClassInfo(TClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		[TMethod(4u)]
		public static bool InheritsFrom(TClass Self, Borland.Delphi.TClass AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		[TMethod(4u)]
		public static MemberInfo MethodAddress(TClass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		[TMethod(4u)]
		public static string MethodName(TClass Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		static TSol()
		{
			// Makes the unit class initializer run before TSol is first used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Sol.Units.Sol).TypeHandle);
		}

		/// <summary>
		/// Metaclass object: Instance holds TSol's type handle, and Create builds a new TSol.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class TClass : Borland.Delphi.TClass
		{
			public static TClass Instance = new TClass();

			public TClass()
			{
				FInstanceTypeHandle = typeof(TSol).TypeHandle;
			}

			static TClass()
			{
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSol).TypeHandle);
			}

			public virtual object Create()
			{
				object obj = new TSol();
				return obj;
			}
		}
	}
}
