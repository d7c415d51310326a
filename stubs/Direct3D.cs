// Stand-in for Managed DirectX's Direct3D: a renderer is not rebuilt. The device draws nothing;
// it holds the transforms and render states that are set, its vertex buffers hold what is
// written to them, meshes and textures are read from their files, and Present keeps the pace of
// a display refreshed 60 times a second.
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Microsoft.DirectX.Direct3D
{
	public enum DeviceType { Hardware = 1 }
	[Flags]
	public enum CreateFlags { SoftwareVertexProcessing = 0x20 }
	public enum SwapEffect { Discard = 1 }
	public enum MultiSampleType { None = 0 }
	public enum DepthFormat { D16 = 80 }
	[Flags]
	public enum ClearFlags { Target = 1, ZBuffer = 2 }
	public enum PrimitiveType { TriangleList = 4 }
	[Flags]
	public enum VertexFormats { Position = 0x2, Normal = 0x10, Diffuse = 0x40, Texture1 = 0x100 }
	public enum Usage { None = 0 }
	public enum Pool { Default = 0 }
	[Flags]
	public enum LockFlags { None = 0 }
	public enum Cull { None = 1 }
	[Flags]
	public enum MeshFlags { Managed = 0x220 }

	public class PresentParameters
	{
		public bool Windowed;
		public SwapEffect SwapEffect;
		public MultiSampleType MultiSample;
		public bool EnableAutoDepthStencil;
		public DepthFormat AutoDepthStencilFormat;
	}

	public class Transforms
	{
		public Matrix World;
		public Matrix View;
		public Matrix Projection;
	}

	public class RenderStates
	{
		public bool MultiSampleAntiAlias;
		public Cull CullMode;
		public bool Lighting;
	}

	public class Device
	{
		static readonly Stopwatch Clock = Stopwatch.StartNew();

		public readonly Transforms Transform = new Transforms();
		public readonly RenderStates RenderState = new RenderStates();
		public VertexFormats VertexFormat;

		/// <summary>
		/// All arguments are ignored and nothing is created, whereas Direct3D builds a device bound
		/// to the window and throws if it cannot.
		/// </summary>
		public Device(int adapter, DeviceType deviceType, Control renderWindow, CreateFlags behaviorFlags, params PresentParameters[] presentationParameters)
		{
		}

		public void Clear(ClearFlags flags, Color color, float zdepth, int stencil)
		{
		}

		public void BeginScene()
		{
		}

		public void EndScene()
		{
		}

		public void SetTexture(int stage, Texture texture)
		{
		}

		public void SetStreamSource(int streamNumber, VertexBuffer streamData, int offsetInBytes)
		{
		}

		public void DrawPrimitives(PrimitiveType primitiveType, int startVertex, int primitiveCount)
		{
		}

		/// <summary>Returns at the next 1/60 s tick, as a presentation that waits for the display refresh.</summary>
		public void Present()
		{
			long tick = Clock.ElapsedTicks * 60 / Stopwatch.Frequency;
			while (Clock.ElapsedTicks * 60 / Stopwatch.Frequency == tick)
				Thread.Sleep(1);
		}
	}

	public struct VertexBufferDescription
	{
		public VertexFormats VertexFormat;
	}

	public class VertexBuffer
	{
		internal readonly GraphicsStream Stream = new GraphicsStream();
		public VertexBufferDescription Description;

		internal VertexBuffer()
		{
		}

		public VertexBuffer(Type typeVertexType, int numVerts, Device device, Usage usage, VertexFormats vertexFormat, Pool pool)
		{
			Description.VertexFormat = vertexFormat;
		}

		/// <summary>
		/// The offset, size and flags are ignored and the same stream comes back each time, whereas
		/// Direct3D locks just the given range.
		/// </summary>
		public GraphicsStream Lock(int offsetToLock, int sizeToLock, LockFlags flags)
		{
			return Stream;
		}

		public void Unlock()
		{
		}
	}

	public class CustomVertex
	{
		public struct PositionTextured
		{
			public const VertexFormats Format = VertexFormats.Position | VertexFormats.Texture1;
			public float X, Y, Z, Tu, Tv;

			public PositionTextured(float xvalue, float yvalue, float zvalue, float u, float v)
			{
				X = xvalue;
				Y = yvalue;
				Z = zvalue;
				Tu = u;
				Tv = v;
			}
		}

		public struct PositionColored
		{
			public const VertexFormats Format = VertexFormats.Position | VertexFormats.Diffuse;
			public float X, Y, Z;
			public int Color;

			public PositionColored(float xvalue, float yvalue, float zvalue, int c)
			{
				X = xvalue;
				Y = yvalue;
				Z = zvalue;
				Color = c;
			}
		}
	}

	public class Texture
	{
		internal readonly Bitmap Image;

		internal Texture(Bitmap image)
		{
			Image = image;
		}

		public void Dispose()
		{
			Image.Dispose();
		}
	}

	public static class TextureLoader
	{
		/// <summary>Reads the image file; a missing file throws.</summary>
		public static Texture FromFile(Device device, string srcFile)
		{
			return new Texture(new Bitmap(new MemoryStream(File.ReadAllBytes(srcFile))));
		}
	}

	public struct Material
	{
		public Color Diffuse;
		public Color Ambient;
	}

	public struct ExtendedMaterial
	{
		public Material Material3D;
		public string TextureFilename;
	}

	public class MeshOptions
	{
		public MeshFlags Value;
	}

	public class BaseMesh
	{
		public void DrawSubset(int attributeID)
		{
		}

		public void Dispose()
		{
		}
	}

	public class Mesh : BaseMesh
	{
		public readonly MeshOptions Options = new MeshOptions();
		public readonly VertexBuffer VertexBuffer = new VertexBuffer();

		/// <summary>Opens the mesh file (a missing one throws) and gives one material without a texture.</summary>
		public static Mesh FromFile(string filename, MeshFlags options, Device device, out ExtendedMaterial[] materials)
		{
			File.OpenRead(filename).Dispose();
			materials = new ExtendedMaterial[1];
			return new Mesh().Clone(options, 0, device);
		}

		/// <summary>
		/// The vertex format is ignored and no geometry is copied, so the clone is an empty mesh
		/// that holds only the options, whereas Direct3D copies the mesh into the new format.
		/// </summary>
		public Mesh Clone(MeshFlags options, VertexFormats vertexFormat, Device device)
		{
			Mesh mesh = new Mesh();
			mesh.Options.Value = options;
			return mesh;
		}

		/// <summary>
		/// Does nothing here, whereas Direct3D computes the mesh's vertex normals.
		/// </summary>
		public void ComputeNormals()
		{
		}
	}
}
