/*
 * Builds a colored cube of edge 2 centred on the origin inside a Direct3D vertex buffer, and
 * defines TMove, the position and turn used to place it. When a device is created, OnCreateDevice
 * allocates a 36-vertex buffer and fills it through OnCreateVertexBuffer. OnResetDevice turns off
 * culling and lighting so that every face shows its raw vertex colours. The remaining instance and
 * class methods forward to TObjectHelper to give TPerso the object behaviour of the runtime
 * library, and the static constructors chain to the unit class.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Borland.Delphi;
using Microsoft.DirectX.Direct3D;

namespace Objet.Units
{
	public sealed class Objet
	{
		static Objet()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			Init();
		}

		public static void Init()
		{
		}
	}
}

namespace Objet
{
	[TUnitName("Objet")]
	public class TPerso
	{
		public TMove move;

		public VertexBuffer FVertexBuffer;

		public TPerso()
		{
		}

		public void OnCreateVertexBuffer(object sender, EventArgs e)
		{
			// 6 faces times 2 triangles times 3 vertices gives 36, the size allocated in
			// OnCreateDevice.
			CustomVertex.PositionColored[] vertexArray = new CustomVertex.PositionColored[36];
			// Any sender that is not a VertexBuffer gives null here, and the Lock call below then
			// throws a NullReferenceException.
			FVertexBuffer = sender as VertexBuffer;
			// Offset 0 and size 0 lock the whole buffer.
			Microsoft.DirectX.GraphicsStream graphicsStream = FVertexBuffer.Lock(0, 0, LockFlags.None);							// Lock the buffer (which will return our structs)
			// Each face is a square split into two triangles: vertices 0, 1, 2 and then 2, 1, 5,
			// so the second triangle shares the diagonal from vertex 1 to vertex 2; this face lies
			// at z = -1.
			vertexArray[0] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionColored(-1, -1, -1, Color.Blue.ToArgb());		//avant
			vertexArray[1] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionColored(1, -1, -1, Color.Blue.ToArgb());		//Avant
			vertexArray[2] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionColored(-1, 1, -1, Color.Blue.ToArgb());		//Avant
			// Repeating vertices 2 and 1 keeps the shared diagonal, and the new corner (1, 1, -1)
			// completes the square.
			vertexArray[3] = vertexArray[2];
			vertexArray[4] = vertexArray[1];
			vertexArray[5] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionColored(1, 1, -1, Color.Blue.ToArgb());		//Avant
			// The opposite face at z = 1 follows the same vertex order.
			vertexArray[6] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionColored(-1, -1, 1, Color.Gray.ToArgb());		//arrière
			vertexArray[7] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionColored(1, -1, 1, Color.Gray.ToArgb());			//arrière
			vertexArray[8] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionColored(-1, 1, 1, Color.Gray.ToArgb());			//arrière
			vertexArray[9] = vertexArray[8];
			vertexArray[10] = vertexArray[7];
			vertexArray[11] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionColored(1, 1, 1, Color.Gray.ToArgb());			//arrière
			// Top at y = 1, bottom at y = -1, right at x = 1 and left at x = -1 follow the same
			// two-triangle pattern, each in its own colour.
			vertexArray[12] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionColored(-1, 1, -1, Color.Red.ToArgb());			//haut
			vertexArray[13] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionColored(1, 1, -1, Color.Red.ToArgb());			//haut
			vertexArray[14] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionColored(-1, 1, 1, Color.Red.ToArgb());			//haut
			vertexArray[15] = vertexArray[14];
			vertexArray[16] = vertexArray[13];
			vertexArray[17] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionColored(1, 1, 1, Color.Red.ToArgb());			//haut
			vertexArray[18] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionColored(-1, -1, -1, Color.Green.ToArgb());		//bas
			vertexArray[19] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionColored(1, -1, -1, Color.Green.ToArgb());		//bas
			vertexArray[20] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionColored(-1, -1, 1, Color.Green.ToArgb());		//bas
			vertexArray[21] = vertexArray[20];
			vertexArray[22] = vertexArray[19];
			vertexArray[23] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionColored(1, -1, 1, Color.Green.ToArgb());		//bas
			vertexArray[24] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionColored(1, -1, -1, Color.Violet.ToArgb());	//droite
			vertexArray[25] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionColored(1, 1, -1, Color.Violet.ToArgb());	//droite
			vertexArray[26] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionColored(1, -1, 1, Color.Violet.ToArgb());	//droite
			vertexArray[27] = vertexArray[26];
			vertexArray[28] = vertexArray[25];
			vertexArray[29] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionColored(1, 1, 1, Color.Violet.ToArgb());		//droite
			vertexArray[30] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionColored(-1, -1, -1, Color.Gold.ToArgb());		//gauche
			vertexArray[31] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionColored(-1, 1, -1, Color.Gold.ToArgb());		//gauche
			vertexArray[32] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionColored(-1, -1, 1, Color.Gold.ToArgb());		//gauche
			vertexArray[33] = vertexArray[32];
			vertexArray[34] = vertexArray[31];
			vertexArray[35] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionColored(-1, 1, 1, Color.Gold.ToArgb());		//gauche
			// Copies all 36 structs into the locked memory; the buffer must be unlocked before it
			// can be drawn.
			graphicsStream.Write(vertexArray);
			FVertexBuffer.Unlock();
		}

		public void OnCreateDevice(object sender, EventArgs e)
		{
			// A sender that is not a Device gives null, which passes a null device to the
			// VertexBuffer constructor.
			Device device = sender as Device;
			// Allocates room for 36 PositionColored vertices in the default pool with no usage
			// flags, then fills it at once.
			FVertexBuffer = new VertexBuffer(typeof(CustomVertex.PositionColored), 36, device, 0, CustomVertex.PositionColored.Format, Pool.Default);
			// The new buffer is passed as sender; OnCreateVertexBuffer never reads e, so null is
			// passed for it.
			OnCreateVertexBuffer(FVertexBuffer, null);
		}

		public void OnResetDevice(object sender, EventArgs e)
		{
			Device device = sender as Device;
			// With culling off, every face is drawn whatever its vertex order. With lighting off,
			// the PositionColored vertices, which carry no normals, show their own colours.
			device.RenderState.CullMode = Cull.None;
			device.RenderState.Lighting = false;
		}

		public void Free()
		{
			// Free and the methods below delegate to TObjectHelper and add no logic of their own.
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(Borland.Delphi.TClass))]
		public Borland.Delphi.TClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		/// <summary>
		/// Class-level methods take the metaclass as Self rather than an instance.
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

		static TPerso()
		{
			// Makes the unit class initializer run before TPerso is first used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Objet.Units.Objet).TypeHandle);
		}

		/// <summary>
		/// Metaclass object: Instance holds TPerso's type handle, and Create returns a new TPerso.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class TClass : Borland.Delphi.TClass
		{
			public static TClass Instance = new TClass();

			public TClass()
			{
				FInstanceTypeHandle = typeof(TPerso).TypeHandle;
			}

			static TClass()
			{
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPerso).TypeHandle);
			}

			public virtual object Create()
			{
				object obj = new TPerso();
				return obj;
			}
		}
	}

	/// <summary>
	/// Position (x, y, z) and angle in radians for a mesh; Render applies the angle negated about
	/// Y. Auto layout lets the runtime order the fields, so the struct has no fixed memory layout.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	public struct TMove
	{
		public double x;
		public double y;
		public double z;
		public double angle;

		public bool saut;

		/// <summary>
		/// Runs the unit class initializer before TMove is first used.
		/// </summary>
		static TMove()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Objet.Units.Objet).TypeHandle);
		}
	}
}
