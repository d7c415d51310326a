/*
 * Hosts a Direct3D device in a Windows Forms window and draws one frame per Render call: the
 * player mesh, each enemy, twenty floating spheres, then two textured triangle lists. TAI reads a
 * grid of strings, places an enemy at each 'a' cell and loads the shared enemy mesh. Each TAI.ia
 * call moves every enemy one step around a square centred on its cell, and lowers the caller's
 * life when the player is close. TDecor scatters twenty spheres around the level and its ia lifts
 * them, respawning each one below once it rises past a height. Initialize must run first, because
 * both initialize methods need FDevice and Render reads the meshes, textures and positions they
 * fill in.
 */
using Borland.Delphi;
using System;
using System.Windows.Forms;
using Microsoft.DirectX.Direct3D;
using Microsoft.DirectX;

namespace D3D
{
	[TUnitName("D3D")]
	public class TMG : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set by OnResize: true while the window is minimized or not visible.
		/// </summary>
		internal Boolean FPause;
		internal Microsoft.DirectX.Direct3D.PresentParameters FPresentParams;
		/// <summary>
		/// Null until Initialize runs; Render and both initialize methods dereference it.
		/// </summary>
		public Microsoft.DirectX.Direct3D.Device FDevice;
		
		public void SetupMatrices(perso.TPos pos)
		{
		}
		
		public TMG()
		{
			// Render takes its aspect ratio from Width / Height, so resizing the form changes the
			// projection.
			this.ClientSize = new System.Drawing.Size(1200, 800);
			this.Text = "Stickman : The Deep Trip";
		}
		
		static TMG()
		{
			// Forces the static constructor of D3D.Units.D3D to run before TMG is first used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(D3D.Units.D3D).TypeHandle);
		}
		
		public bool Initialize()
		{
			// Builds a windowed device on adapter 0 with a discarding swap chain and an automatic
			// 16-bit depth buffer, which Render clears each frame. It returns true
			// unconditionally.
			FPresentParams = new Microsoft.DirectX.Direct3D.PresentParameters();
			FPresentParams.Windowed = true;
			FPresentParams.SwapEffect = Microsoft.DirectX.Direct3D.SwapEffect.Discard;
			FPresentParams.MultiSample = Microsoft.DirectX.Direct3D.MultiSampleType.None;
			FPresentParams.EnableAutoDepthStencil = true;
			FPresentParams.AutoDepthStencilFormat = Microsoft.DirectX.Direct3D.DepthFormat.D16;
			FDevice = new Microsoft.DirectX.Direct3D.Device(0, Microsoft.DirectX.Direct3D.DeviceType.Hardware, this, Microsoft.DirectX.Direct3D.CreateFlags.SoftwareVertexProcessing, FPresentParams);
			return true;
		}
		
		public void Render(perso.TPos pos, perso.TPerso Perso, AI.TAI AI, Decor.TDecor Decor, Microsoft.DirectX.Direct3D.VertexBuffer FVertexBuffer1, Microsoft.DirectX.Direct3D.VertexBuffer FVertexBuffer2, int Num_triangle, Microsoft.DirectX.Direct3D.Texture FTexture1, Microsoft.DirectX.Direct3D.Texture Ftexture2)
		{
			// Clears colour to black and depth to 1.0, the far plane, so every drawn pixel passes
			// the first depth test.
			FDevice.Clear(Microsoft.DirectX.Direct3D.ClearFlags.Target | Microsoft.DirectX.Direct3D.ClearFlags.ZBuffer, System.Drawing.Color.Black, 1.0f, 0);
			FDevice.RenderState.MultiSampleAntiAlias = true;
			FDevice.BeginScene();
			// Field of view π/4 with near plane 1 and far plane 1000.
			FDevice.Transform.Projection = Microsoft.DirectX.Matrix.PerspectiveFovLH(0.7853982f, (float) ((double) Width / Height), 1.0f, 1000.0f);
			// The eye sits 4 units from the player along (cos angle, sin angle) at height 3 and
			// looks at the point 4 units on the opposite side, at the player's height. Example:
			// player at (10, 0, 5) with angle 0 gives eye (14, 3, 5) and target (6, 0, 5).
			FDevice.Transform.View = Microsoft.DirectX.Matrix.LookAtLH(new Microsoft.DirectX.Vector3((float) (pos.x + 4.0*Borland.Delphi.Units.System.Cos(pos.angle)), 3, (float) (pos.z + 4.0*Borland.Delphi.Units.System.Sin(pos.angle))), new Microsoft.DirectX.Vector3((float) (pos.x - 4.0*Borland.Delphi.Units.System.Cos(pos.angle)), (float) (pos.y), (float) (pos.z - 4.0*Borland.Delphi.Units.System.Sin(pos.angle))), new Microsoft.DirectX.Vector3(0, 1, 0));
			// In Direct3D row-vector order, the mesh is rotated −90° about X, scaled to 0.005,
			// turned about Y by −angle−π/2 and moved to the player 1.4 units up. The grouping does
			// not change the product.
			FDevice.Transform.World = Microsoft.DirectX.Matrix.RotationX((float) (-(1.5707963267948966))) * (Microsoft.DirectX.Matrix.Scaling(0.005f, 0.005f, 0.005f) * (Microsoft.DirectX.Matrix.RotationY((float) (-(pos.angle) - 1.5707963267948966)) * Microsoft.DirectX.Matrix.Translation((float) (pos.x), (float) ((double) (pos.y) + 1.4), (float) (pos.z))));
			// Only material subset 0 and texture slot 0 are drawn for each mesh.
			FDevice.SetTexture(0, Perso.meshtextures[ 0]);
			Perso.mesh.DrawSubset(0);
			{
				// Loops to nbCops rather than to the length of Cops, so only the enemies placed by
				// initialize are drawn.
				for (int i = 0; i < AI.nbCops; i++)
				{
					// Each enemy faces angle+π and is drawn offset by (0.4, 0.8, 0.5) from its
					// logical position.
					FDevice.Transform.World = Microsoft.DirectX.Matrix.RotationY((float) ((AI.Cops[ i].pos.angle) + System.Math.PI)) * Microsoft.DirectX.Matrix.Translation((float) ((AI.Cops[ i].pos.x) + 0.4), (float) ((AI.Cops[ i].pos.y) + 0.8), (float) ((AI.Cops[ i].pos.z) + 0.5));
					FDevice.SetTexture(0, AI.meshtextures[ 0]);
					AI.mesh.DrawSubset(0);
				}
			}
			{
				// Fixed count of 20, matching the length of the spheres array.
				for (int i = 0; i < 20; i++)
				{
					// Rotates 90° about X, scales uniformly by the sphere's scale, then moves it
					// to its position.
					FDevice.Transform.World = Microsoft.DirectX.Matrix.RotationX(1.5707964f) * Microsoft.DirectX.Matrix.Scaling((float) (Decor.spheres[ i].scale), (float) (Decor.spheres[ i].scale), (float) (Decor.spheres[ i].scale)) * Microsoft.DirectX.Matrix.Translation((float) (Decor.spheres[ i].pos.x), (float) (Decor.spheres[ i].pos.y), (float) (Decor.spheres[ i].pos.z));
					FDevice.SetTexture(0, Decor.meshtextures[ 0]);
					Decor.mesh.DrawSubset(0);
				}
			}
			// Identity world matrix, so both vertex buffers are drawn in the coordinates they
			// store.
			FDevice.Transform.World = Microsoft.DirectX.Matrix.Identity;
			FDevice.SetTexture(0, FTexture1);
			FDevice.SetStreamSource(0, FVertexBuffer1, 0);
			// The vertex format declares position plus one texture coordinate and must match the
			// layout of FVertexBuffer1.
			FDevice.VertexFormat = Microsoft.DirectX.Direct3D.VertexFormats.Texture1 | Microsoft.DirectX.Direct3D.VertexFormats.Position;
			FDevice.DrawPrimitives(Microsoft.DirectX.Direct3D.PrimitiveType.TriangleList, 0, Num_triangle);
			FDevice.SetTexture(0, Ftexture2);
			FDevice.SetStreamSource(0, FVertexBuffer2, 0);
			FDevice.VertexFormat = Microsoft.DirectX.Direct3D.VertexFormats.Texture1 | Microsoft.DirectX.Direct3D.VertexFormats.Position;
			// The second buffer is always drawn as exactly 12 triangles, which is 36 vertices.
			FDevice.DrawPrimitives(Microsoft.DirectX.Direct3D.PrimitiveType.TriangleList, 0, 12);
			FDevice.Transform.Projection = Microsoft.DirectX.Matrix.PerspectiveFovLH(0.7853982f, 1.0f, 1.0f, 100.0f);
			FDevice.EndScene();
			FDevice.Present();
		}
		
		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs E)
		{
			base.OnKeyDown(E);
			// Escape closes the window.
			if (E.KeyCode == System.Windows.Forms.Keys.Escape)
				Close();
		}
		
		protected override void OnResize(System.EventArgs e)
		{
			base.OnResize(e);
			// Pauses when minimized or hidden and clears the flag on any other resize.
			FPause = ! ((WindowState != System.Windows.Forms.FormWindowState.Minimized) && Visible);
		}

		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class TClass : Borland.Delphi.TClass
		{
			static TClass()
			{
				Instance = new TClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMG).TypeHandle);
			}
			
			public TClass()
			{
				FInstanceTypeHandle = typeof(TMG).TypeHandle;
			}
			
			public static D3D.TMG.TClass Instance;
			public virtual object Create()
			{
				object D;
				D = new TMG();
				return D;
			}
		}
	}
}
namespace AI
{
	/// <summary>
	/// pos is the enemy's moving position and facing; pos_central is the grid cell it circles.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
	public struct TCop
	{
		static TCop()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AI.Units.AI).TypeHandle);
		}
		
		public perso.TPos pos;
		public perso.TPos pos_central;
		public Microsoft.DirectX.Direct3D.Mesh mesh;
	}
	[TUnitName("AI")]
	public class TAI
	{
		public TAI()
		{
		}
		
		static TAI()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AI.Units.AI).TypeHandle);
		}
		
		public int nbCops;
		/// <summary>
		/// Holds at most 21 enemies. initialize indexes it with nbCops without checking, so a 22nd
		/// 'a' cell throws IndexOutOfRangeException.
		/// </summary>
		public TCop[] Cops = new TCop[21];
		public Microsoft.DirectX.Direct3D.Mesh mesh;
		public Microsoft.DirectX.Direct3D.Material[] meshmaterials = new Microsoft.DirectX.Direct3D.Material[1];
		public Microsoft.DirectX.Direct3D.Texture[] meshtextures = new Microsoft.DirectX.Direct3D.Texture[1];
		public Microsoft.DirectX.Direct3D.ExtendedMaterial[] materialarray;
		
		/// <summary>
		/// vecteur is indexed as row j (z) then column i (x). It needs at least TailleZ rows, each
		/// with at least TailleX characters.
		/// </summary>
		public void initialize(string[] vecteur, int TailleX, int TailleZ, Microsoft.DirectX.Direct3D.Device device)
		{
			vecteur = (string[]) (vecteur.Clone());
			int i;
			// Resets the count, so calling this again rescans from the start and overwrites Cops.
			nbCops = 0;
			{
				for (int j = 0; j < TailleZ; j++)
				{
					{
						for (i = 0; i < TailleX; i++)
						{
							if (vecteur[ j][ i] == 'a')
							{
								// An 'a' at column 3, row 5 gives centre (3, 0, 5) and a start at
								// the corner (2, 0, 4).
								Cops[ nbCops].pos_central.x = i;
								Cops[ nbCops].pos_central.z = j;
								Cops[ nbCops].pos_central.y = 0.0;
								Cops[ nbCops].pos.x = Cops[ nbCops].pos_central.x - 1.0;
								Cops[ nbCops].pos.z = Cops[ nbCops].pos_central.z - 1.0;
								Cops[ nbCops].pos.y = 0.0;
								// Starting at 2π at the −x/−z corner lets ia's last rule reset the
								// angle to 0 on the first call and start moving along +z.
								Cops[ nbCops].pos.angle = 6.283185307179586;
								nbCops++;
							}
						}
					}
				}
			}
			// The path is relative to the working directory, and only material 0 of the loaded
			// file is used.
			mesh = Microsoft.DirectX.Direct3D.Mesh.FromFile("texture/mesh/tiger.x", Microsoft.DirectX.Direct3D.MeshFlags.Managed, device, out materialarray);
			meshmaterials[0] = materialarray[0].Material3D;
			// Copies diffuse into ambient so ambient light tints the mesh in its own colour.
			meshmaterials[0].Ambient = meshmaterials[0].Diffuse;
			// A texture is loaded only when material 0 names one; otherwise meshtextures[0] stays
			// null and Render binds a null texture.
			if (materialarray[0].TextureFilename != null && materialarray[ 0].TextureFilename != "")
				meshtextures[0] = Microsoft.DirectX.Direct3D.TextureLoader.FromFile(device, "texture/mesh/" + materialarray[ 0].TextureFilename);
			Microsoft.DirectX.Direct3D.Mesh loaded = mesh;
			// Clones into a position, normal and texture format so ComputeNormals has a normal
			// slot, then disposes the loaded original.
			mesh = mesh.Clone(mesh.Options.Value, Microsoft.DirectX.Direct3D.VertexFormats.Texture1 | Microsoft.DirectX.Direct3D.VertexFormats.Position | Microsoft.DirectX.Direct3D.VertexFormats.Normal, device);
			loaded.Dispose();
			mesh.ComputeNormals();
			Microsoft.DirectX.Direct3D.VertexBuffer vb = mesh.VertexBuffer;
			vb.Lock(0, 0, 0);
			vb.Unlock();
		}
		
		/// <summary>
		/// Each call advances every enemy by 0.05 along one side of a 2-by-2 square around
		/// pos_central. At each corner it turns 0.05 rad per call without moving until the angle
		/// reaches the next quarter turn. The order is +z, turn to π/2, +x, turn to π, −z, turn to
		/// 3π/2, −x, turn to 2π, then reset to 0.
		/// </summary>
		public void ia(perso.TPos pos, ref Int32 life)
		{
			{
				for (int i = 0; i < nbCops; i++)
				{
					// The rules run in sequence on values already changed this call, so at a
					// corner more than one rule can fire in a single call.
					if ((Cops[ i].pos.x) <= ((Cops[ i].pos_central.x) - (1.0)) && (Cops[ i].pos.z) > ((Cops[ i].pos_central.z) - (1.0)) && (Cops[ i].pos.z) < ((Cops[ i].pos_central.z) + (1.0)))
						Cops[ i].pos.z = Cops[ i].pos.z + 0.05;
					if ((Cops[ i].pos.x) <= ((Cops[ i].pos_central.x) - (1.0)) && (Cops[ i].pos.z) >= ((Cops[ i].pos_central.z) + (1.0)) && (Cops[ i].pos.angle) < 1.5707963267948966)
						Cops[ i].pos.angle = Cops[ i].pos.angle + 0.05;
					if ((Cops[ i].pos.x) <= ((Cops[ i].pos_central.x) - (1.0)) && (Cops[ i].pos.z) >= ((Cops[ i].pos_central.z) + (1.0)) && (Cops[ i].pos.angle) >= 1.5707963267948966)
					{
						Cops[ i].pos.angle = 1.5707963267948966;
						Cops[ i].pos.x = Cops[ i].pos.x + 0.05;
					}
					if ((Cops[ i].pos.z) >= ((Cops[ i].pos_central.z) + (1.0)) && (Cops[ i].pos.x) > ((Cops[ i].pos_central.x) - (1.0)) && (Cops[ i].pos.x) < ((Cops[ i].pos_central.x) + (1.0)))
						Cops[ i].pos.x = Cops[ i].pos.x + 0.05;
					if ((Cops[ i].pos.x) >= ((Cops[ i].pos_central.x) + (1.0)) && (Cops[ i].pos.z) >= ((Cops[ i].pos_central.z) + (1.0)) && (Cops[ i].pos.angle) < System.Math.PI)
						Cops[ i].pos.angle = Cops[ i].pos.angle + 0.05;
					if ((Cops[ i].pos.x) >= ((Cops[ i].pos_central.x) + (1.0)) && (Cops[ i].pos.z) >= ((Cops[ i].pos_central.z) + (1.0)) && (Cops[ i].pos.angle) >= System.Math.PI)
					{
						Cops[ i].pos.angle = System.Math.PI;
						Cops[ i].pos.z = Cops[ i].pos.z - 0.05;
					}
					if ((Cops[ i].pos.x) >= ((Cops[ i].pos_central.x) + (1.0)) && (Cops[ i].pos.z) > ((Cops[ i].pos_central.z) - (1.0)) && (Cops[ i].pos.z) < ((Cops[ i].pos_central.z) + (1.0)))
						Cops[ i].pos.z = Cops[ i].pos.z - 0.05;
					if ((Cops[ i].pos.x) >= ((Cops[ i].pos_central.x) + (1.0)) && (Cops[ i].pos.z) <= ((Cops[ i].pos_central.z) - (1.0)) && (Cops[ i].pos.angle) < 4.71238898038469)
						Cops[ i].pos.angle = Cops[ i].pos.angle + 0.05;
					if ((Cops[ i].pos.x) >= ((Cops[ i].pos_central.x) + (1.0)) && (Cops[ i].pos.z) <= ((Cops[ i].pos_central.z) - (1.0)) && (Cops[ i].pos.angle) >= 4.71238898038469)
					{
						Cops[ i].pos.angle = 4.71238898038469;
						Cops[ i].pos.x = Cops[ i].pos.x - 0.05;
					}
					if ((Cops[ i].pos.z) <= ((Cops[ i].pos_central.z) - (1.0)) && (Cops[ i].pos.x) > ((Cops[ i].pos_central.x) - (1.0)) && (Cops[ i].pos.x) < ((Cops[ i].pos_central.x) + (1.0)))
						Cops[ i].pos.x = Cops[ i].pos.x - 0.05;
					if ((Cops[ i].pos.x) <= ((Cops[ i].pos_central.x) - (1.0)) && (Cops[ i].pos.z) <= ((Cops[ i].pos_central.z) - (1.0)) && (Cops[ i].pos.angle) < 6.283185307179586)
						Cops[ i].pos.angle = Cops[ i].pos.angle + 0.05;
					if ((Cops[ i].pos.x) <= ((Cops[ i].pos_central.x) - (1.0)) && (Cops[ i].pos.z) <= ((Cops[ i].pos_central.z) - (1.0)) && (Cops[ i].pos.angle) >= 6.283185307179586)
					{
						Cops[ i].pos.angle = 0;
						Cops[ i].pos.z = Cops[ i].pos.z + 0.05;
					}
					// The hit test ignores y. life drops by 1 for each enemy within 1 unit on both
					// x and z, on every call, so staying close for N calls costs N.
					if (((((System.Math.Abs(Cops[ i].pos.x - pos.x))))) < 1.0 && ((((System.Math.Abs(Cops[ i].pos.z - pos.z))))) < 1.0)
						life--;
				}
			}
		}

		/// <summary>
		/// Free, ClassType and the static helpers below forward to TObjectHelper, which does the
		/// work.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return:TAliasType(typeof(Borland.Delphi.TClass))]
		public Borland.Delphi.TClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		/// <summary>
		/// Metaclass for TAI, built the same way as TMG's: a singleton Instance and a Create that
		/// returns a new TAI.
		/// </summary>
		public class TClass : Borland.Delphi.TClass
		{
			static TClass()
			{
				Instance = new TClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAI).TypeHandle);
			}
			
			public TClass()
			{
				FInstanceTypeHandle = typeof(TAI).TypeHandle;
			}
			
			public static AI.TAI.TClass Instance;
			public virtual object Create()
			{
				object Result;
				Result = new TAI();
				return Result;
			}
		}

		/// <summary>
		/// The class-level helpers take the metaclass as Self, not an instance.
		/// </summary>
		[TMethod(4u)]
		public static string ClassName(TAI.TClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(TAI.TClass Self, [System.Runtime.InteropServices.In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethod(4u)]
		[return:TAliasType(typeof(Borland.Delphi.TClass))]
		public static Borland.Delphi.TClass ClassParent(TAI.TClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		[TMethod(4u)]
		public static Type ClassInfo(TAI.TClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		[TMethod(4u)]
		public static bool InheritsFrom(TAI.TClass Self, Borland.Delphi.TClass AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(TAI.TClass Self, [System.Runtime.InteropServices.In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		[TMethod(4u)]
		public static string MethodName(TAI.TClass Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([System.Runtime.InteropServices.In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}
}
namespace Decor
{
	[TUnitName("Decor")]
	public class TDecor
	{
		public TDecor()
		{
		}
		
		static TDecor()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Decor.Units.Decor).TypeHandle);
		}
		
		/// <summary>
		/// Fixed at 20; initialize, ia and Render all loop exactly 20 times.
		/// </summary>
		public TSpheres[] spheres = new TSpheres[20];
		public Microsoft.DirectX.Direct3D.Mesh mesh;
		public Microsoft.DirectX.Direct3D.Material[] meshmaterials = new Microsoft.DirectX.Direct3D.Material[1];
		public Microsoft.DirectX.Direct3D.Texture[] meshtextures = new Microsoft.DirectX.Direct3D.Texture[1];
		public Microsoft.DirectX.Direct3D.ExtendedMaterial[] materialarray;
		
		public void initialize(int TailleX, int TailleZ, Microsoft.DirectX.Direct3D.Device device)
		{
			{
				for (int i = 0; i < 20; i++)
				{
					// x is drawn from [-20, TailleX+19]. If it falls strictly inside the level's x
					// range, z is pushed outside a band around TailleZ/2 so the sphere clears the
					// play area. Otherwise z is drawn from [-20, TailleZ+19].
					spheres[ i].pos.x = Borland.Delphi.Units.System.Random(TailleX + 40) - 20;
					// Random(n) returns an integer from 0 to n−1. With TailleZ = 20 the sign is ±1
					// and the distance from z = 10 is 16 to 35, so z lands in [26, 45] or [−25,
					// −6].
					if ((spheres[ i].pos.x) < TailleX && (spheres[ i].pos.x) > 0)
						spheres[ i].pos.z = ((Borland.Delphi.Units.System.Random(2) - 0.5) * 2 * (Borland.Delphi.Units.System.Random(20) + 6 + (double) (TailleZ) / 2)) + (double) (TailleZ) / 2;
					else
						spheres[ i].pos.z = Borland.Delphi.Units.System.Random(TailleZ + 40) - 20;
					// The starting height is an integer from −40 to 9.
					spheres[ i].pos.y = Borland.Delphi.Units.System.Random(50) - 40;
					// Scale is one of 1, 1/2, …, 1/6; ia's rise speed uses it as a divisor.
					spheres[ i].scale = 1.0 / (Borland.Delphi.Units.System.Random(6) + 1);
				}
			}
			// Loads the sphere mesh with the same material, texture and clone steps as
			// TAI.initialize.
			mesh = Microsoft.DirectX.Direct3D.Mesh.FromFile("texture/mesh/sphere.x", Microsoft.DirectX.Direct3D.MeshFlags.Managed, device, out materialarray);
			meshmaterials[0] = materialarray[0].Material3D;
			meshmaterials[0].Ambient = meshmaterials[0].Diffuse;
			if (materialarray[0].TextureFilename != null && materialarray[ 0].TextureFilename != "")
				meshtextures[0] = Microsoft.DirectX.Direct3D.TextureLoader.FromFile(device, "texture/mesh/" + materialarray[ 0].TextureFilename);
			Microsoft.DirectX.Direct3D.Mesh loaded = mesh;
			mesh = mesh.Clone(mesh.Options.Value, Microsoft.DirectX.Direct3D.VertexFormats.Texture1 | Microsoft.DirectX.Direct3D.VertexFormats.Position | Microsoft.DirectX.Direct3D.VertexFormats.Normal, device);
			loaded.Dispose();
			mesh.ComputeNormals();
			Microsoft.DirectX.Direct3D.VertexBuffer vb = mesh.VertexBuffer;
			vb.Lock(0, 0, 0);
			vb.Unlock();
		}
		
		/// <summary>
		/// Each call raises each sphere by 0.2/scale, so smaller spheres rise faster. A sphere
		/// above 10 respawns at y = −40 with a new x and z and a scale from 1 to 1/4. Example: at
		/// scale 1/4 it rises 0.8 per call and passes 10 after 63 calls from −40.
		/// </summary>
		public void ia(int TailleX, int TailleZ)
		{
			{
				for (int i = 0; i < 20; i++)
				{
					spheres[ i].pos.y = (spheres[ i].pos.y) + (0.2 / (spheres[ i].scale));
					if ((spheres[ i].pos.y) > 10)
					{
						spheres[ i].pos.x = Borland.Delphi.Units.System.Random(TailleX + 40) - 20;
						if ((spheres[ i].pos.x) < TailleX && (spheres[ i].pos.x) > 0)
							spheres[ i].pos.z = ((Borland.Delphi.Units.System.Random(2) - 0.5) * 2 * (Borland.Delphi.Units.System.Random(20) + 6 + (double) (TailleZ) / 2)) + (double) (TailleZ) / 2;
						else
							spheres[ i].pos.z = Borland.Delphi.Units.System.Random(TailleZ + 40) - 20;
						spheres[ i].pos.y = -40;
						spheres[ i].scale = 1.0 / (Borland.Delphi.Units.System.Random(4) + 1);
					}
				}
			}
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return:TAliasType(typeof(Borland.Delphi.TClass))]
		public Borland.Delphi.TClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		/// <summary>
		/// Metaclass for TDecor with the same singleton Instance and Create pattern as TAI.TClass.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class TClass : Borland.Delphi.TClass
		{
			static TClass()
			{
				Instance = new TClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDecor).TypeHandle);
			}
			
			public TClass()
			{
				FInstanceTypeHandle = typeof(TDecor).TypeHandle;
			}
			
			public static Decor.TDecor.TClass Instance;
			public virtual object Create()
			{
				object Result;
				Result = new TDecor();
				return Result;
			}
		}

		[TMethod(4u)]
		public static string ClassName(TDecor.TClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(TDecor.TClass Self, [System.Runtime.InteropServices.In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethod(4u)]
		[return:TAliasType(typeof(Borland.Delphi.TClass))]
		public static Borland.Delphi.TClass ClassParent(TDecor.TClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		[TMethod(4u)]
		public static Type ClassInfo(TDecor.TClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		[TMethod(4u)]
		public static bool InheritsFrom(TDecor.TClass Self, Borland.Delphi.TClass AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(TDecor.TClass Self, [System.Runtime.InteropServices.In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		[TMethod(4u)]
		public static string MethodName(TDecor.TClass Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([System.Runtime.InteropServices.In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}
}
