/*
 * Loads a mesh, with its first material and texture, from files under texture/mesh. It then
 * rebuilds the mesh in a position, normal and single-texture-coordinate vertex layout with
 * recomputed normals, ready for lit, textured drawing. The loaded data sits in public fields, next
 * to a TPos placement record that this class does not touch. The rest of TPerso forwards
 * object-model calls to TObjectHelper, and a nested metaclass creates instances.
 */
namespace perso
{
    using Borland.Delphi;
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [Borland.Delphi.TUnitName("perso")]
    public class TPerso
    {
        
        public Microsoft.DirectX.Direct3D.Mesh mesh;
        
        /// <summary>
        /// One slot each: only the file's first material is kept, in meshmaterials[0] and
        /// meshtextures[0].
        /// </summary>
        public Microsoft.DirectX.Direct3D.Material[] meshmaterials = new Microsoft.DirectX.Direct3D.Material[1];
        
        public Microsoft.DirectX.Direct3D.ExtendedMaterial[] materialarray;
        
        public Microsoft.DirectX.Direct3D.Texture[] meshtextures = new Microsoft.DirectX.Direct3D.Texture[1];
        
        public TPos pos;
        
        public TPerso()
        {
        }
        
        /// <summary>
        /// device must be valid and meshName a file name relative to texture/mesh; a file with no
        /// materials makes materialarray[0] throw.
        /// </summary>
        public void initialize(Microsoft.DirectX.Direct3D.Device device, string meshName)
        {
            this.mesh = Microsoft.DirectX.Direct3D.Mesh.FromFile(("texture/mesh/" + meshName), Microsoft.DirectX.Direct3D.MeshFlags.Managed, device, out this.materialarray);
            this.meshmaterials[0] = this.materialarray[0].Material3D;
            // Copying Diffuse into Ambient makes the model show the same colour under ambient
            // light as under direct light.
            this.meshmaterials[0].Ambient = this.meshmaterials[0].Diffuse;
            // A texture is loaded only when the material names one; otherwise meshtextures[0]
            // stays null.
            if (((this.materialarray[0].TextureFilename != null) 
                        && (this.materialarray[0].TextureFilename != "")))
            {
                this.meshtextures[0] = Microsoft.DirectX.Direct3D.TextureLoader.FromFile(device, ("texture/mesh/" + this.materialarray[0].TextureFilename));
            }
            // The original is kept so it can be disposed once the clone exists; the clone keeps
            // the same options in the new vertex layout.
            Microsoft.DirectX.Direct3D.Mesh loaded = this.mesh;
            this.mesh = this.mesh.Clone(this.mesh.Options.Value, (Microsoft.DirectX.Direct3D.VertexFormats.Position | (Microsoft.DirectX.Direct3D.VertexFormats.Normal | Microsoft.DirectX.Direct3D.VertexFormats.Texture1)), device);
            loaded.Dispose();
            // Relies on the Normal element added by the clone; any normals the file carried are
            // replaced.
            this.mesh.ComputeNormals();
            Microsoft.DirectX.Direct3D.VertexBuffer vb = this.mesh.VertexBuffer;
            vb.Lock(0, 0, Microsoft.DirectX.Direct3D.LockFlags.None);
            vb.Unlock();
        }
        
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        
        [return: TAliasType(typeof(Borland.Delphi.TClass))]
        public Borland.Delphi.TClass ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        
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
        public static Type ClassInfo(TClass Self)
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
        public static string MethodName(TClass Self, MemberInfo ACode)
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
            // Runs the perso unit's class constructor before TPerso is first used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(perso.Units.perso).TypeHandle);
        }
        
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class TClass : Borland.Delphi.TClass
        {
            
            public static TClass Instance;
            
            public TClass()
            {
                FInstanceTypeHandle = typeof(TPerso).TypeHandle;
            }
            
            static TClass()
            {
                // Creates the singleton, then forces TPerso's class constructor.
                Instance = new TClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPerso).TypeHandle);
            }
            
            public virtual object Create()
            {
                object result = new TPerso();
                return result;
            }
        }
    }
}
