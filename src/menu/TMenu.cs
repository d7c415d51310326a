/*
 * Shows a five-entry menu on a Direct3D device as one textured face of a cube, swapping the
 * texture to mark the selected entry. Initialize must run first: it fills a 36-vertex cube buffer,
 * loads five textures and acquires a DirectInput keyboard. Each call to main then polls that
 * keyboard, draws a frame and pumps Windows messages. Polling moves the selection index i with
 * wrap-around and raises launch when Return is pressed on entry 0. launch is only set, never read
 * here, so whatever loops on main decides what it does.
 */
namespace menu
{
    using Borland.Delphi;
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    
    
    [Borland.Delphi.TUnitName("menu")]
    public class TMenu : Form
    {
        
        private Microsoft.DirectX.Direct3D.VertexBuffer FVertexBuffer;
        
        /// <summary>
        /// One texture per menu entry, indexed by i; all five must be loaded by Initialize before
        /// Render reads them.
        /// </summary>
        private Microsoft.DirectX.Direct3D.Texture[] FTextures = new Microsoft.DirectX.Direct3D.Texture[5];
        
        private bool FPause;
        
        private Microsoft.DirectX.DirectInput.Device clavier;
        
        /// <summary>
        /// Selected entry, kept within 0..4 by the wrap-around in Lire_clavier and used directly as
        /// an index into FTextures.
        /// </summary>
        private int i;
        
        private Microsoft.DirectX.Direct3D.Texture FTexture;
        
        /// <summary>
        /// Becomes true once Return is read while entry 0 is selected; only Initialize resets it.
        /// </summary>
        public bool launch;
        
        public TMenu()
        {
        }
        
        public void Initialize(Microsoft.DirectX.Direct3D.Device Fdevice)
        {
            // 36 vertices give twelve triangles, two per cube face; the buffer is filled at once
            // by passing it as sender to OnCreateVertexBuffer.
            this.FVertexBuffer = new Microsoft.DirectX.Direct3D.VertexBuffer(typeof(Microsoft.DirectX.Direct3D.CustomVertex.PositionTextured), 36, Fdevice, Microsoft.DirectX.Direct3D.Usage.None, Microsoft.DirectX.Direct3D.CustomVertex.PositionTextured.Format, Microsoft.DirectX.Direct3D.Pool.Default);
            this.OnCreateVertexBuffer(this.FVertexBuffer, null);
            this.FPause = false;
            this.i = 0;
            this.launch = false;
            this.Initialise_clavier();
            // Paths are relative, so they resolve against the process's current directory; a
            // missing file makes the loader throw and leaves the later slots null.
            this.FTextures[0] = Microsoft.DirectX.Direct3D.TextureLoader.FromFile(Fdevice, "texture/menu/menu1.bmp");
            this.FTextures[1] = Microsoft.DirectX.Direct3D.TextureLoader.FromFile(Fdevice, "texture/menu/menu2.bmp");
            this.FTextures[2] = Microsoft.DirectX.Direct3D.TextureLoader.FromFile(Fdevice, "texture/menu/menu3.bmp");
            this.FTextures[3] = Microsoft.DirectX.Direct3D.TextureLoader.FromFile(Fdevice, "texture/menu/menu4.bmp");
            this.FTextures[4] = Microsoft.DirectX.Direct3D.TextureLoader.FromFile(Fdevice, "texture/menu/menu5.bmp");
        }
        
        /// <summary>
        /// Must run before Lire_clavier, which reads this device.
        /// </summary>
        public void Initialise_clavier()
        {
            this.clavier = new Microsoft.DirectX.DirectInput.Device(Microsoft.DirectX.DirectInput.SystemGuid.Keyboard);
            // NonExclusive with Background lets the device report key state even when the form is
            // not in the foreground, without taking the keyboard away from other applications.
            this.clavier.SetCooperativeLevel(this, Microsoft.DirectX.DirectInput.CooperativeLevelFlags.NonExclusive | Microsoft.DirectX.DirectInput.CooperativeLevelFlags.Background);
            this.clavier.Acquire();
        }
        
        public void Render(Microsoft.DirectX.Direct3D.Device Fdevice)
        {
            Fdevice.Clear(Microsoft.DirectX.Direct3D.ClearFlags.Target | Microsoft.DirectX.Direct3D.ClearFlags.ZBuffer, System.Drawing.Color.Black, 1f, 0);
            Fdevice.BeginScene();
            // Worked numbers: the camera sits 3.41 units in front of the origin, 2.41 from the
            // cube face at z = -1. With a pi/4 field of view, the half-height visible there is
            // 2.41 × tan(pi/8) ≈ 2.41 × 0.414 ≈ 1.0, so the face, spanning -1 to 1, just fills the
            // view.
            Fdevice.Transform.View = Microsoft.DirectX.Matrix.LookAtLH(new Microsoft.DirectX.Vector3(0f, 0f, -3.41f), new Microsoft.DirectX.Vector3(0f, 0f, 0f), new Microsoft.DirectX.Vector3(0f, 1f, 0f));
            // The aspect ratio is fixed at 1, so a non-square window stretches the image instead
            // of widening the view.
            Fdevice.Transform.Projection = Microsoft.DirectX.Matrix.PerspectiveFovLH(0.7853982f, 1f, 1f, 100f);
            // The selected entry's texture is bound to stage 0 and used by every face, but only
            // the z = -1 face is seen head-on.
            Fdevice.SetTexture(0, this.FTextures[this.i]);
            Fdevice.SetStreamSource(0, this.FVertexBuffer, 0);
            Fdevice.VertexFormat = Microsoft.DirectX.Direct3D.CustomVertex.PositionTextured.Format;
            // 12 primitives from vertex 0 use all 36 vertices, three per triangle.
            Fdevice.DrawPrimitives(Microsoft.DirectX.Direct3D.PrimitiveType.TriangleList, 0, 12);
            Fdevice.EndScene();
            Fdevice.Present();
        }
        
        /// <summary>
        /// One frame of the menu loop. Input comes first, so the frame drawn shows this poll's
        /// selection; DoEvents then lets the form handle resize, Escape and closing while the
        /// caller loops.
        /// </summary>
        public void main(Microsoft.DirectX.Direct3D.Device Fdevice)
        {
            this.Lire_clavier(Fdevice, null);
            this.Render(Fdevice);
            Application.DoEvents();
        }
        
        /// <summary>
        /// Fills the buffer given as sender with a cube spanning -1 to 1 on each axis. sender must
        /// be a VertexBuffer of PositionTextured vertices with room for 36; otherwise the cast
        /// yields null and Lock throws.
        /// </summary>
        public void OnCreateVertexBuffer(object sender, EventArgs e)
        {
            Microsoft.DirectX.Direct3D.CustomVertex.PositionTextured[] verts = new Microsoft.DirectX.Direct3D.CustomVertex.PositionTextured[36];
            Microsoft.DirectX.Direct3D.VertexBuffer vb = sender as Microsoft.DirectX.Direct3D.VertexBuffer;
            // Offset 0 and size 0 lock the whole buffer; the stream must be written before Unlock.
            Microsoft.DirectX.GraphicsStream stm = vb.Lock(0, 0, Microsoft.DirectX.Direct3D.LockFlags.None);
            // Each face uses six vertices a, b, c, c, b, d, forming triangles (a, b, c) and (c, b,
            // d) that share the b–c diagonal. Texture coordinates give a (0, 1), b (1, 1), c (0,
            // 0) and d (1, 0), so each face shows the whole image once.
            verts[0] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionTextured(-1, -1, -1, 0, 1);
            verts[1] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionTextured(1, -1, -1, 1, 1);
            verts[2] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionTextured(-1, 1, -1, 0, 0);
            verts[3] = verts[2];
            verts[4] = verts[1];
            verts[5] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionTextured(1, 1, -1, 1, 0);
            // Faces in order: z = -1 (vertices 0 to 5), z = 1 (6 to 11), y = 1 (12 to 17), y = -1
            // (18 to 23), x = 1 (24 to 29) and x = -1 (30 to 35).
            verts[6] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionTextured(-1, -1, 1, 0, 1);
            verts[7] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionTextured(1, -1, 1, 1, 1);
            verts[8] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionTextured(-1, 1, 1, 0, 0);
            verts[9] = verts[8];
            verts[10] = verts[7];
            verts[11] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionTextured(1, 1, 1, 1, 0);
            verts[12] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionTextured(-1, 1, -1, 0, 1);
            verts[13] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionTextured(1, 1, -1, 1, 1);
            verts[14] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionTextured(-1, 1, 1, 0, 0);
            verts[15] = verts[14];
            verts[16] = verts[13];
            verts[17] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionTextured(1, 1, 1, 1, 0);
            verts[18] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionTextured(-1, -1, -1, 0, 1);
            verts[19] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionTextured(1, -1, -1, 1, 1);
            verts[20] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionTextured(-1, -1, 1, 0, 0);
            verts[21] = verts[20];
            verts[22] = verts[19];
            verts[23] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionTextured(1, -1, 1, 1, 0);
            verts[24] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionTextured(1, -1, -1, 0, 1);
            verts[25] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionTextured(1, 1, -1, 1, 1);
            verts[26] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionTextured(1, -1, 1, 0, 0);
            verts[27] = verts[26];
            verts[28] = verts[25];
            verts[29] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionTextured(1, 1, 1, 1, 0);
            verts[30] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionTextured(-1, -1, -1, 0, 1);
            verts[31] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionTextured(-1, 1, -1, 1, 1);
            verts[32] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionTextured(-1, -1, 1, 0, 0);
            verts[33] = verts[32];
            verts[34] = verts[31];
            verts[35] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionTextured(-1, 1, 1, 1, 0);
            stm.Write(verts);
            vb.Unlock();
        }
        
        /// <summary>
        /// Polls the keyboard once per call. Up and Down are both checked, so holding both steps
        /// back and then forward: from i = 2 it goes to 1, then back to 2, after two pauses.
        /// </summary>
        public void Lire_clavier(object sender, EventArgs e)
        {
            Microsoft.DirectX.DirectInput.KeyboardState clavier = this.clavier.GetCurrentKeyboardState();
            Microsoft.DirectX.Direct3D.Device Fdevice = sender as Microsoft.DirectX.Direct3D.Device;
            if ((clavier[Microsoft.DirectX.DirectInput.Key.UpArrow] == true))
            {
                // Wrap-around: from entry 0, Up goes to 4; otherwise it steps back one.
                if ((this.i == 0))
                {
                    this.i = 4;
                }
                else
                {
                    this.i--;
                }
                // Blocks the calling thread for 200 ms so that one press, which stays down across
                // many polls, moves the selection a single step; held down, the key repeats at
                // most about five times a second.
                System.Threading.Thread.Sleep(200);
            }
            if ((clavier[Microsoft.DirectX.DirectInput.Key.DownArrow] == true))
            {
                if ((this.i == 4))
                {
                    this.i = 0;
                }
                else
                {
                    this.i++;
                }
                System.Threading.Thread.Sleep(200);
            }
            if ((clavier[Microsoft.DirectX.DirectInput.Key.Return] == true))
            {
                // Only entry 0 starts anything; Return on entries 1 to 4 is ignored here.
                if ((this.i == 0))
                {
                    this.launch = true;
                }
            }
        }
        
        /// <summary>
        /// Escape comes through the form's own key events, not the DirectInput polling, so it works
        /// only while the form has focus and messages are pumped, as main does with DoEvents.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs E)
        {
            base.OnKeyDown(E);
            if ((E.KeyCode == Keys.Escape))
            {
                this.Close();
            }
        }
        
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            int paused;
            // Pause is on when the form is minimized or hidden, and off otherwise.
            if (((this.WindowState != System.Windows.Forms.FormWindowState.Minimized) 
                        && this.Visible))
            {
                paused = 0;
            }
            else
            {
                paused = 1;
            }
            this.FPause = paused != 0;
        }
        
        static TMenu()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(menu.Units.menu).TypeHandle);
        }
        
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class TClass : Borland.Delphi.TClass
        {
            
            public static TClass Instance;
            
            public TClass()
            {
                FInstanceTypeHandle = typeof(TMenu).TypeHandle;
            }
            
            static TClass()
            {
                // Creates the metaclass singleton, then forces TMenu's class constructor, which
                // chains to the menu unit's setup.
                Instance = new TClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMenu).TypeHandle);
            }
            
            public virtual object Create()
            {
                object result = new TMenu();
                return result;
            }
        }
    }
}
