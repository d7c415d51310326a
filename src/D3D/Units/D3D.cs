/*
 * A Windows Forms window hosts a Direct3D device and draws two 36-vertex colored meshes each frame
 * with a fixed camera. Initialize must succeed before Render draws anything; until then FDevice is
 * null and Render does nothing. Render places the first mesh from a TMove position and turn, and
 * draws the second at the origin. Resizing or minimizing sets a pause flag, and Escape closes the
 * window. The static constructors chain so that the runtime system unit and this unit are set up
 * before the form type is used.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Borland.Delphi;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using Objet;

namespace D3D.Units
{
	public sealed class D3D
	{
		static D3D()
		{
			// Runs the runtime system unit's class constructor before this unit's Init, so its
			// setup always comes first.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			Init();
		}

		public static void Init()
		{
		}
	}
}

namespace D3D
{
	[TUnitName("D3D")]
	public class TD3D : Form
	{
		internal bool FPause;

		internal PresentParameters FPresentParams;

		internal Microsoft.DirectX.DirectInput.Device keyboard;

		public Device FDevice;

		public void SetupMatrices(TMove move)
		{
		}

		public TD3D()
		{
			// The square 700 by 700 client area matches the aspect ratio of 1.0 used by the
			// projection in Render.
			base.ClientSize = new Size(700, 700);
			this.Text = "Stickman : The Deep Trip";
		}

		public bool Initialize()
		{
			try
			{
				this.FPresentParams = new PresentParameters();
				this.FPresentParams.Windowed = true;
				// Discard is enough here because Render clears the whole target at the start of
				// every frame.
				this.FPresentParams.SwapEffect = SwapEffect.Discard;
				// Render clears the Z buffer each frame and draws with depth, which needs this
				// automatic 16-bit depth surface.
				this.FPresentParams.EnableAutoDepthStencil = true;
				this.FPresentParams.AutoDepthStencilFormat = DepthFormat.D16;
				// Uses adapter 0 with hardware rasterizing and CPU vertex processing; if this
				// throws a DirectXException, FDevice keeps its previous value and Initialize
				// returns false.
				this.FDevice = new Device(0, DeviceType.Hardware, this, CreateFlags.SoftwareVertexProcessing, this.FPresentParams);
				return true;
			}
			catch (DirectXException)
			{
				return false;
			}
		}

		public void Render(TMove move, VertexBuffer FVertexBuffer1, VertexBuffer FVertexBuffer2)
		{
			if ((FDevice != null))
			{
				FDevice.Clear(ClearFlags.Target | ClearFlags.ZBuffer, Color.Black, 1.0f, 0);
				FDevice.BeginScene();
				// The camera sits 40 units up and 15 back, looks at the origin, and keeps Y as up,
				// about 42.7 units from the origin.
				FDevice.Transform.View = Matrix.LookAtLH(new Vector3(0, 40, -15), new Vector3(0, 0, 0), new Vector3(0, 1, 0));
				// 45 degree field of view, aspect 1, near plane 1 and far plane 100, so geometry
				// farther than 100 units from the camera is clipped.
				FDevice.Transform.Projection = Matrix.PerspectiveFovLH((float)(Math.PI / 4), 1.0f, 1.0f, 100.0f);
				// Rotation comes before translation, so the mesh turns about its own centre and
				// then moves to (x, y, z); an angle of pi/2 turns it by -90 degrees about Y.
				FDevice.Transform.World = Matrix.Multiply(Matrix.RotationY((float)-move.angle), Matrix.Translation((float)move.x, (float)move.y, (float)move.z));
				FDevice.SetStreamSource(0, FVertexBuffer1, 0);
				FDevice.VertexFormat = Microsoft.DirectX.Direct3D.CustomVertex.PositionColored.Format;
				// 12 triangles of 3 vertices each use all 36 vertices in the buffer.
				FDevice.DrawPrimitives(PrimitiveType.TriangleList, 0, 12);
				// Resetting the world matrix keeps the second mesh from inheriting the first
				// mesh's rotation and position.
				FDevice.Transform.World = Matrix.Identity;
				FDevice.SetStreamSource(0, FVertexBuffer2, 0);
				FDevice.VertexFormat = Microsoft.DirectX.Direct3D.CustomVertex.PositionColored.Format;
				FDevice.DrawPrimitives(PrimitiveType.TriangleList, 0, 12);
				FDevice.EndScene();
				FDevice.Present();
			}
		}

		protected override void OnKeyDown(KeyEventArgs E)
		{
			base.OnKeyDown(E);
			if ((E.KeyCode == Keys.Escape))
			{
				base.Close();
			}
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			int o;
			// FPause becomes true when the window is minimized or hidden, and false otherwise.
			if ((WindowState != System.Windows.Forms.FormWindowState.Minimized && Visible))
			{
				o = 0;
			}
			else
			{
				o = 1;
			}
			FPause = (o != 0);
		}

		static TD3D()
		{
			// Forces the unit class initializer to run before any TD3D member is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(D3D.Units.D3D).TypeHandle);
		}

		/// <summary>
		/// Metaclass object for the runtime: Instance records TD3D's type handle, and Create
		/// returns a new form built with the default constructor.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class TClass : Borland.Delphi.TClass
		{
			public static TClass Instance = new TClass();

			public TClass()
			{
				FInstanceTypeHandle = typeof(TD3D).TypeHandle;
			}

			static TClass()
			{
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TD3D).TypeHandle);
			}

			public virtual object Create()
			{
				object obj = new TD3D();
				return obj;
			}
		}
	}
}
