/*
 * Ensures Delphi's System unit is initialized, then calls this unit's empty Init.
 */
namespace Decor.Units
{
	public sealed class Decor
	{
		static Decor()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			Init();
		}

		public static void Init()
		{
		}
	}
}
