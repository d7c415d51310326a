/*
 * Holds three coordinates, an angle and three movement flags for a model; as a struct it is copied
 * on assignment, so updates must go through a ref or the owning field, as GetEnter does with ref
 * pos.
 */
namespace perso
{
    using System.Runtime.InteropServices;
    
    
    [StructLayout(LayoutKind.Auto)]
    public struct TPos
    {
        
        public double x;
        
        public double y;
        
        public double z;
        
        public double angle;
        
        public bool saut;
        
        public bool boost;
        
        public bool jump;
        
        static TPos()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(perso.Units.perso).TypeHandle);
        }
    }
}
