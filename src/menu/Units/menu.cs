/*
 * Ensures Delphi's System unit is initialized, then calls this unit's empty Init.
 */
namespace menu.Units
{
	public sealed class menu
	{
		static menu()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			Init();
		}

		public static void Init()
		{
		}
	}
}
