/*
 * Declares contracts without behavior: a method lookup by class and name, callback delegates for
 * freeing instances, naming classes and locale setup, a byte-sized line-break style, and open,
 * close and pre-free hooks.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Resources;
using Microsoft.Win32;

namespace Borland.Delphi
{
	public interface IProxySystemSupport
	{
		bool GetMethodAddress([TAliasType(typeof(TClass))] TClass AClass, [In] string AName, out MemberInfo ACode);
	}
	public delegate void TVCLFreeNotify(object AInstance);
	public delegate string TVCLGetClassName(Type AType, string ASuggestedName);
	public delegate void TVCLInitLocaleOverride();
	public enum TTextLineBreakStyle : byte
	{
		tlbsLF,
		tlbsCRLF
	}
	public interface ITextDeviceFactory
	{
		int Open(Text t, ushort Mode);
		int Close(Text t);
	}
	public delegate void _FinalizeHandler();
	public interface IFreeNotify
	{
		void BeforeFree();
	}
}
