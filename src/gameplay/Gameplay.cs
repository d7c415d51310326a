/*
 * Polls the keyboard through a DirectInput device and copies the pressed state of seven keys into
 * a TTouches record, one flag per key. Space also raises the jump flag on a TPos passed by
 * reference. The caller owns both records: GetEnter fills the ones it is given, not the Touches
 * field, because its parameter of the same name hides that field. The other TGameP members forward
 * object-model calls to TObjectHelper, and a nested metaclass creates instances.
 */
namespace gameplay
{
    using Borland.Delphi;
    using perso;
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [Borland.Delphi.TUnitName("gameplay")]
    public class TGameP
    {
        
        /// <summary>
        /// GetEnter does not write this field, because its ref parameter of the same name shadows
        /// it; it changes only if a caller passes ref this.Touches.
        /// </summary>
        public TTouches Touches;
        
        /// <summary>
        /// Not assigned anywhere in this class; it must be set to a created, acquired keyboard
        /// device before GetEnter, or the first line there throws.
        /// </summary>
        public Microsoft.DirectX.DirectInput.Device keyboard;
        
        public TGameP()
        {
        }
        
        /// <summary>
        /// Takes one snapshot of the keyboard, so all seven flags describe the same instant. Every
        /// flag is overwritten on each call, so a key counts only while it is down at polling time;
        /// a press and release between two calls is missed.
        /// </summary>
        public void GetEnter(ref TPos pos, ref TTouches Touches)
        {
            Microsoft.DirectX.DirectInput.KeyboardState cla = this.keyboard.GetCurrentKeyboardState();
            Touches.Dr = cla[Microsoft.DirectX.DirectInput.Key.RightArrow];
            Touches.Ga = cla[Microsoft.DirectX.DirectInput.Key.LeftArrow];
            if ((cla[Microsoft.DirectX.DirectInput.Key.UpArrow] == true))
            {
                Touches.Ha = true;
            }
            else
            {
                Touches.Ha = false;
            }
            if ((cla[Microsoft.DirectX.DirectInput.Key.DownArrow] == true))
            {
                Touches.ba = true;
            }
            else
            {
                Touches.ba = false;
            }
            if ((cla[Microsoft.DirectX.DirectInput.Key.R]  == true))
            {
                Touches.R = true;
            }
            else
            {
                Touches.R = false;
            }
            if ((cla[Microsoft.DirectX.DirectInput.Key.Space] == true))
            {
                Touches.saut = true;
                // pos.jump is set here but never cleared by this method, so it stays true after
                // Space is released until other code resets it; Touches.saut, by contrast, follows
                // the key.
                pos.jump = true;
            }
            else
            {
                Touches.saut = false;
            }
            if ((cla[Microsoft.DirectX.DirectInput.Key.V] == true))
            {
                Touches.boost = true;
            }
            else
            {
                Touches.boost = false;
            }
        }
        
        public void Free()
        {
            // The members from here down delegate to TObjectHelper with this instance or the given
            // metaclass and add no logic of their own.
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

        static TGameP()
        {
            // Ensures the gameplay unit's class constructor has run before TGameP is used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(gameplay.Units.gameplay).TypeHandle);
        }
        
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class TClass : Borland.Delphi.TClass
        {
            
            public static TClass Instance;
            
            public TClass()
            {
                FInstanceTypeHandle = typeof(TGameP).TypeHandle;
            }
            
            static TClass()
            {
                // Instance is set before TGameP's class constructor is forced, so the metaclass
                // exists when that chain runs.
                Instance = new TClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TGameP).TypeHandle);
            }
            
            public virtual object Create()
            {
                object result = new TGameP();
                return result;
            }
        }
    }
    
    /// <summary>
    /// One flag per polled key, all false in a default value; GetEnter overwrites every field on
    /// each call.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    public struct TTouches
    {
        
        public bool Ha;
        
        public bool ba;
        
        public bool Dr;
        
        public bool Ga;
        
        public bool R;
        
        public bool saut;
        
        public bool boost;
        
        static TTouches()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(gameplay.Units.gameplay).TypeHandle);
        }
    }
}
