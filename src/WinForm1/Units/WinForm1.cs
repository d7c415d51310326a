/*
 * Ensures Delphi's System unit is initialized first, then calls this unit's empty Init.
 */
namespace WinForm1.Units
{
	public sealed class WinForm1
	{
		static WinForm1()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			Init();
		}

		public static void Init()
		{
		}
	}
}
