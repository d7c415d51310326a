// Stand-in for the Delphi for .NET runtime (Borland.Delphi): only the types and members that
// the game's sources use, written from those callers.
using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace Borland.Delphi
{
	[AttributeUsage(AttributeTargets.All)]
	public sealed class TUnitNameAttribute : Attribute
	{
		public TUnitNameAttribute(string unitName) { }
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class TMethodAttribute : Attribute
	{
		public TMethodAttribute(uint kind) { }
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class TAliasTypeAttribute : Attribute
	{
		public TAliasTypeAttribute(Type aliasOf) { }
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class TUInt32SubrangeAttribute : Attribute
	{
		public TUInt32SubrangeAttribute(uint low, uint high, Type baseType) { }
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class TSubrangeAttribute : Attribute
	{
	}

	public struct _cpinfo
	{
	}

	/// <summary>
	/// A metaclass: the class that FInstanceTypeHandle stands for.
	/// </summary>
	public class TClass
	{
		protected internal RuntimeTypeHandle FInstanceTypeHandle;
		protected internal TClass FClassParent;
	}

	public class ERuntimeError : Exception
	{
		public ERuntimeError() { }

		public ERuntimeError(string message) : base(message) { }

		public ERuntimeError(string message, Exception innerException) : base(message, innerException) { }

		public class TClass : Borland.Delphi.TClass
		{
			public static TClass Instance;

			static TClass()
			{
				Instance = new TClass();
			}

			public TClass()
			{
				FInstanceTypeHandle = typeof(ERuntimeError).TypeHandle;
			}
		}
	}

	/// <summary>
	/// TObject's methods, answered from the real type of the object or metaclass.
	/// </summary>
	public static class TObjectHelper
	{
		const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.IgnoreCase;

		static Type TypeOf(TClass Self)
		{
			return Type.GetTypeFromHandle(Self.FInstanceTypeHandle);
		}

		static TClass MetaOf(Type type)
		{
			if (type == null)
				return null;
			TClass meta = new TClass();
			meta.FInstanceTypeHandle = type.TypeHandle;
			return meta;
		}

		public static void Free(object Self)
		{
			IDisposable disposable = Self as IDisposable;
			if (disposable != null)
				disposable.Dispose();
		}

		public static TClass ClassType(object Self)
		{
			return MetaOf(Self.GetType());
		}

		public static string ClassName(TClass Self)
		{
			return TypeOf(Self).Name;
		}

		public static bool ClassNameIs(TClass Self, string Name)
		{
			return string.Equals(ClassName(Self), Name, StringComparison.OrdinalIgnoreCase);
		}

		public static TClass ClassParent(TClass Self)
		{
			return MetaOf(TypeOf(Self).BaseType);
		}

		public static Type ClassInfo(TClass Self)
		{
			return TypeOf(Self);
		}

		public static bool InheritsFrom(TClass Self, TClass AClass)
		{
			return AClass != null && TypeOf(AClass).IsAssignableFrom(TypeOf(Self));
		}

		/// <summary>The method of that name, in any case, or null.</summary>
		public static MemberInfo MethodAddress(TClass Self, string AName)
		{
			MemberInfo[] found = TypeOf(Self).GetMember(AName, MemberTypes.Method, All);
			return found.Length > 0 ? found[0] : null;
		}

		public static string MethodName(TClass Self, MemberInfo ACode)
		{
			return ACode != null && ACode.DeclaringType.IsAssignableFrom(TypeOf(Self)) ? ACode.Name : "";
		}

		/// <summary>The field of that name, in any case, or null.</summary>
		public static object FieldAddress(object Self, string AName)
		{
			return Self.GetType().GetField(AName, All);
		}

		/// <summary>
		/// The game's classes declare no message methods, so every message goes to the default
		/// handler, which does nothing.
		/// </summary>
		public static void Dispatch(object Self, ref object Message)
		{
		}
	}

	/// <summary>A text file, read as Delphi's Read and ReadLn read it.</summary>
	public class Text
	{
		internal string FileName;
		internal TextReader Reader;

		int Peek()
		{
			return Reader == null ? -1 : Reader.Peek();
		}

		/// <summary>Skips blanks and line breaks, then reads a signed integer.</summary>
		public int ReadInteger()
		{
			while (Peek() != -1 && char.IsWhiteSpace((char) Peek()))
				Reader.Read();
			StringBuilder digits = new StringBuilder();
			if (Peek() == '-' || Peek() == '+')
				digits.Append((char) Reader.Read());
			while (Peek() != -1 && char.IsDigit((char) Peek()))
				digits.Append((char) Reader.Read());
			int value;
			if (int.TryParse(digits.ToString(), out value))
				return value;
			Units.System.SetError(new ERuntimeError("Invalid numeric input in " + FileName));
			return 0;
		}

		/// <summary>Skips past the next line break.</summary>
		public void ReadLn()
		{
			if (Reader != null)
				Reader.ReadLine();
		}

		/// <summary>Reads up to the line break without taking it.</summary>
		public string ReadWideString()
		{
			StringBuilder line = new StringBuilder();
			while (Peek() != -1 && Peek() != '\r' && Peek() != '\n')
				line.Append((char) Reader.Read());
			return line.ToString();
		}
	}
}

namespace Borland.Delphi.Units
{
	/// <summary>The System unit.</summary>
	public sealed class System
	{
		static readonly global::System.Random RandSeed = new global::System.Random();
		static global::System.Exception InOutRes;

		internal static void SetError(global::System.Exception error)
		{
			if (InOutRes == null)
				InOutRes = error;
		}

		public static double Cos(double X)
		{
			return global::System.Math.Cos(X);
		}

		public static double Sin(double X)
		{
			return global::System.Math.Sin(X);
		}

		/// <summary>A random integer with 0 &lt;= result &lt; ARange.</summary>
		public static int Random(int ARange)
		{
			return RandSeed.Next(ARange);
		}

		public static void AssignFile(ref Text F, string FileName)
		{
			F = new Text();
			F.FileName = FileName;
		}

		/// <summary>Opens the file for reading; a failure is kept for IOTest.</summary>
		public static void Reset(Text F)
		{
			try
			{
				F.Reader = new StreamReader(F.FileName);
			}
			catch (IOException error)
			{
				SetError(error);
			}
		}

		public static void CloseFile(Text F)
		{
			if (F.Reader != null)
				F.Reader.Dispose();
			F.Reader = null;
		}

		/// <summary>Raises the error of the last failed I/O call, once.</summary>
		public static void IOTest()
		{
			global::System.Exception error = InOutRes;
			InOutRes = null;
			if (error != null)
				throw error;
		}
	}
}
