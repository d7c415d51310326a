/*
 * Declares a holder for ANSI code-page info, a text comparison callback, and a soundex length
 * type.
 */
using System.Runtime.InteropServices;
using System.Resources;
using Microsoft.Win32;
using Borland.Delphi;

namespace Borland.Vcl
{
	[StructLayout(LayoutKind.Auto)]
	internal struct CodePageInfoHolder
	{
		public _cpinfo AnsiCPInfo;
	}
	public delegate bool TCompareTextProc(string AText, string AOther);
	/// <summary>
	/// Valid lengths span 1 to 0x7FFFFFFF, the positive range of int.
	/// </summary>
	[TUInt32Subrange(1U, 0x7FFFFFFFU, typeof(uint))]
	[TSubrange]
	public enum TSoundexLength : uint
	{
		MinValue = 1U,
		MaxValue = 0x7FFFFFFFU
	}
}
