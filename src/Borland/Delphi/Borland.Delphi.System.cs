/*
 * Declares six exception types that derive from ERuntimeError; each has three constructors that
 * only forward to the base. Each type also carries a nested metaclass, TClass, with one shared
 * Instance. That Instance records the exception's type handle and links to ERuntimeError's
 * metaclass as its parent, and its Create overloads build a new exception with the matching
 * constructor. Static setup is chained: touching a metaclass creates its Instance, which reads
 * ERuntimeError.TClass.Instance; it then forces the exception type's class constructor, which in
 * turn forces the class constructor of Borland.Delphi.Units.System.
 */
namespace Borland.Delphi
{
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Adds no fields or behaviour of its own over ERuntimeError, so any catch of ERuntimeError
    /// also catches it; code that must tell the six types apart has to catch this type before the
    /// base.
    /// </summary>
    [TUnitName("Borland.Delphi.System")]
    public class EAccessDenied : ERuntimeError
    {
        /// <summary>
        /// Forces the class constructor of Borland.Delphi.Units.System before this type is first
        /// used, so that setup has run whenever one of these exceptions exists. RunClassConstructor
        /// does nothing once that constructor has run, so the sibling types triggering it again
        /// costs nothing.
        /// </summary>
        static EAccessDenied()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
        }
        
        /// <summary>
        /// Each constructor hands its arguments to ERuntimeError unchanged; message and
        /// innerException are not checked here, so a null goes straight to the base.
        /// </summary>
        public EAccessDenied()
            : 
                base()
        {
        }
        
        public EAccessDenied(string message)
            : 
                base(message)
        {
        }
        
        public EAccessDenied(string message, System.Exception innerException)
            : 
                base(message, innerException)
        {
        }
        
        /// <summary>
        /// One object per exception type, reached through Instance, that identifies the type and
        /// can create instances of it without the caller naming the concrete class.
        /// </summary>
        [CLSCompliant(false)]
        [ComVisible(false)]
        public new class TClass : ERuntimeError.TClass
        {
            
            /// <summary>
            /// The new modifier hides ERuntimeError.TClass.Instance rather than replacing it, so
            /// both singletons exist side by side and the base one stays reachable as the parent
            /// link. Reading Instance through the base metaclass type yields the base singleton,
            /// not this one.
            /// </summary>
            public static new TClass Instance;
            
            public TClass()
            {
                // FInstanceTypeHandle and FClassParent are inherited fields; the handle ties this
                // metaclass to the exception type it stands for.
                FInstanceTypeHandle = typeof(EAccessDenied).TypeHandle;
                // The parent must be ERuntimeError's own metaclass instance, which is read here,
                // so ERuntimeError.TClass has to be initialized before this constructor runs.
                FClassParent = ERuntimeError.TClass.Instance;
            }
            
            /// <summary>
            /// The singleton is created before the exception type's class constructor is forced to
            /// run, so Instance is already set by the time that type initializes.
            /// </summary>
            static TClass()
            {
                Instance = new TClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EAccessDenied).TypeHandle);
            }
            
            /// <summary>
            /// Returns a new exception typed as object, so a caller holding only a metaclass
            /// reference must cast it to Exception or ERuntimeError before it can throw it.
            /// </summary>
            public virtual object Create()
            {
                object result = new EAccessDenied();
                return result;
            }
            
            /// <summary>
            /// Message-only overload; the text goes to the exception's constructor as given.
            /// </summary>
            public virtual object Create(string message)
            {
                object result = new EAccessDenied(message);
                return result;
            }
            
            /// <summary>
            /// Keeps innerException as the wrapped cause, so a caught lower-level failure can be
            /// rethrown as this type without losing it.
            /// </summary>
            public virtual object Create(string message, System.Exception innerException)
            {
                object result = new EAccessDenied(message, innerException);
                return result;
            }
        }
    }
    
    /// <summary>
    /// Built the same way as the type above: no fields of its own, three forwarding constructors
    /// and a nested metaclass.
    /// </summary>
    [TUnitName("Borland.Delphi.System")]
    public class EEndOfFile : ERuntimeError
    {
        /// <summary>
        /// Same chained setup as its siblings: the unit's class constructor runs before this type
        /// is first used.
        /// </summary>
        static EEndOfFile()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
        }
        
        public EEndOfFile()
            : 
                base()
        {
        }
        
        public EEndOfFile(string message)
            : 
                base(message)
        {
        }
        
        public EEndOfFile(string message, System.Exception innerException)
            : 
                base(message, innerException)
        {
        }
        
        /// <summary>
        /// Metaclass for EEndOfFile, built on the same pattern; Instance holds its only instance,
        /// and its parent is ERuntimeError.TClass.Instance.
        /// </summary>
        [CLSCompliant(false)]
        [ComVisible(false)]
        public new class TClass : ERuntimeError.TClass
        {
            
            /// <summary>
            /// Hides the base Instance and is assigned only in this metaclass's static constructor.
            /// </summary>
            public static new TClass Instance;
            
            public TClass()
            {
                // Setting the parent to ERuntimeError's metaclass places EEndOfFile under
                // ERuntimeError in the metaclass chain.
                FInstanceTypeHandle = typeof(EEndOfFile).TypeHandle;
                FClassParent = ERuntimeError.TClass.Instance;
            }
            
            /// <summary>
            /// Instance is assigned before EEndOfFile's static constructor is triggered, so code
            /// that runs during that constructor sees a non-null singleton.
            /// </summary>
            static TClass()
            {
                Instance = new TClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EEndOfFile).TypeHandle);
            }
            
            /// <summary>
            /// Each Create overload mirrors one constructor of EEndOfFile and returns the new
            /// exception as object.
            /// </summary>
            public virtual object Create()
            {
                object result = new EEndOfFile();
                return result;
            }
            
            public virtual object Create(string message)
            {
                object result = new EEndOfFile(message);
                return result;
            }
            
            public virtual object Create(string message, System.Exception innerException)
            {
                object result = new EEndOfFile(message, innerException);
                return result;
            }
        }
    }
    
    /// <summary>
    /// Another leaf of ERuntimeError with nothing beyond constructors and the metaclass; sharing
    /// the base with its siblings, it is also covered by a single catch of ERuntimeError.
    /// </summary>
    [TUnitName("Borland.Delphi.System")]
    public class EDiskFull : ERuntimeError
    {
        /// <summary>
        /// Forces the unit's class constructor, as in every type here.
        /// </summary>
        static EDiskFull()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
        }
        
        public EDiskFull()
            : 
                base()
        {
        }
        
        public EDiskFull(string message)
            : 
                base(message)
        {
        }
        
        public EDiskFull(string message, System.Exception innerException)
            : 
                base(message, innerException)
        {
        }
        
        /// <summary>
        /// Metaclass for EDiskFull; Instance is the singleton and the parent link is
        /// ERuntimeError's metaclass.
        /// </summary>
        [CLSCompliant(false)]
        [ComVisible(false)]
        public new class TClass : ERuntimeError.TClass
        {
            
            /// <summary>
            /// Hidden counterpart of the base Instance, separate from the singletons of the sibling
            /// metaclasses.
            /// </summary>
            public static new TClass Instance;
            
            public TClass()
            {
                // Reading ERuntimeError.TClass.Instance here triggers that metaclass's static
                // constructor if it has not yet run, so the parent link is filled in before this
                // constructor returns.
                FInstanceTypeHandle = typeof(EDiskFull).TypeHandle;
                FClassParent = ERuntimeError.TClass.Instance;
            }
            
            static TClass()
            {
                // The singleton comes first; the next line then forces EDiskFull's class
                // constructor, which chains on to the unit.
                Instance = new TClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EDiskFull).TypeHandle);
            }
            
            /// <summary>
            /// Returns a new EDiskFull as object; every call builds a separate exception.
            /// </summary>
            public virtual object Create()
            {
                object result = new EDiskFull();
                return result;
            }
            
            public virtual object Create(string message)
            {
                object result = new EDiskFull(message);
                return result;
            }
            
            public virtual object Create(string message, System.Exception innerException)
            {
                object result = new EDiskFull(message, innerException);
                return result;
            }
        }
    }
    
    /// <summary>
    /// Same shape as its siblings; only the type identity differs, and that identity is what
    /// handlers and metaclass lookups tell it apart by.
    /// </summary>
    [TUnitName("Borland.Delphi.System")]
    public class EFileNotOpenForInput : ERuntimeError
    {
        /// <summary>
        /// Chains to the unit's class constructor like the other types.
        /// </summary>
        static EFileNotOpenForInput()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
        }
        
        public EFileNotOpenForInput()
            : 
                base()
        {
        }
        
        public EFileNotOpenForInput(string message)
            : 
                base(message)
        {
        }
        
        public EFileNotOpenForInput(string message, System.Exception innerException)
            : 
                base(message, innerException)
        {
        }
        
        /// <summary>
        /// Metaclass for EFileNotOpenForInput; Instance is the singleton, created during static
        /// construction.
        /// </summary>
        [CLSCompliant(false)]
        [ComVisible(false)]
        public new class TClass : ERuntimeError.TClass
        {
            
            /// <summary>
            /// Separate static field, hiding the base Instance.
            /// </summary>
            public static new TClass Instance;
            
            public TClass()
            {
                // This handle and the parent link below are all that make this metaclass distinct
                // from its siblings.
                FInstanceTypeHandle = typeof(EFileNotOpenForInput).TypeHandle;
                FClassParent = ERuntimeError.TClass.Instance;
            }
            
            static TClass()
            {
                // Creates the singleton before forcing EFileNotOpenForInput's class constructor.
                Instance = new TClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EFileNotOpenForInput).TypeHandle);
            }
            
            public virtual object Create()
            {
                object result = new EFileNotOpenForInput();
                return result;
            }
            
            /// <summary>
            /// Passes the message through unchanged.
            /// </summary>
            public virtual object Create(string message)
            {
                object result = new EFileNotOpenForInput(message);
                return result;
            }
            
            public virtual object Create(string message, System.Exception innerException)
            {
                object result = new EFileNotOpenForInput(message, innerException);
                return result;
            }
        }
    }
    
    /// <summary>
    /// Another forwarding-only subclass of ERuntimeError with its own metaclass.
    /// </summary>
    [TUnitName("Borland.Delphi.System")]
    public class EFileNotOpenForOutput : ERuntimeError
    {
        static EFileNotOpenForOutput()
        {
            // Runs the unit's class constructor on first use of this type.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
        }
        
        public EFileNotOpenForOutput()
            : 
                base()
        {
        }
        
        public EFileNotOpenForOutput(string message)
            : 
                base(message)
        {
        }
        
        public EFileNotOpenForOutput(string message, System.Exception innerException)
            : 
                base(message, innerException)
        {
        }
        
        /// <summary>
        /// Metaclass for EFileNotOpenForOutput; Instance is the singleton and its parent is
        /// ERuntimeError.TClass.Instance.
        /// </summary>
        [CLSCompliant(false)]
        [ComVisible(false)]
        public new class TClass : ERuntimeError.TClass
        {
            
            public static new TClass Instance;
            
            public TClass()
            {
                // The parent link makes ERuntimeError's metaclass the parent of this one.
                FInstanceTypeHandle = typeof(EFileNotOpenForOutput).TypeHandle;
                FClassParent = ERuntimeError.TClass.Instance;
            }
            
            static TClass()
            {
                // The singleton is created before the exception type's class constructor is
                // forced, matching the order used for its siblings.
                Instance = new TClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EFileNotOpenForOutput).TypeHandle);
            }
            
            public virtual object Create()
            {
                object result = new EFileNotOpenForOutput();
                return result;
            }
            
            public virtual object Create(string message)
            {
                object result = new EFileNotOpenForOutput(message);
                return result;
            }
            
            /// <summary>
            /// Wraps innerException as the cause of the new exception.
            /// </summary>
            public virtual object Create(string message, System.Exception innerException)
            {
                object result = new EFileNotOpenForOutput(message, innerException);
                return result;
            }
        }
    }
    
    /// <summary>
    /// Last of the six subclasses; like the others, it declares only constructors and a metaclass.
    /// </summary>
    [TUnitName("Borland.Delphi.System")]
    public class EInvalidInput : ERuntimeError
    {
        static EInvalidInput()
        {
            // Ensures the unit's class constructor has run before EInvalidInput is used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
        }
        
        public EInvalidInput()
            : 
                base()
        {
        }
        
        public EInvalidInput(string message)
            : 
                base(message)
        {
        }
        
        public EInvalidInput(string message, System.Exception innerException)
            : 
                base(message, innerException)
        {
        }
        
        /// <summary>
        /// Metaclass for EInvalidInput; Instance is the singleton, linked to ERuntimeError's
        /// metaclass.
        /// </summary>
        [CLSCompliant(false)]
        [ComVisible(false)]
        public new class TClass : ERuntimeError.TClass
        {
            
            public static new TClass Instance;
            
            public TClass()
            {
                // Ties this metaclass to EInvalidInput; the parent is read from the base
                // metaclass's hidden Instance.
                FInstanceTypeHandle = typeof(EInvalidInput).TypeHandle;
                FClassParent = ERuntimeError.TClass.Instance;
            }
            
            static TClass()
            {
                // Assigns the singleton, then forces EInvalidInput's class constructor.
                Instance = new TClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EInvalidInput).TypeHandle);
            }
            
            public virtual object Create()
            {
                object result = new EInvalidInput();
                return result;
            }
            
            public virtual object Create(string message)
            {
                object result = new EInvalidInput(message);
                return result;
            }
            
            /// <summary>
            /// Builds the exception with both a message and a wrapped cause.
            /// </summary>
            public virtual object Create(string message, System.Exception innerException)
            {
                object result = new EInvalidInput(message, innerException);
                return result;
            }
        }
    }
}
