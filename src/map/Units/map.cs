/*
 * Ensures Delphi's System unit is initialized, then calls this unit's empty Init.
 */
namespace map.Units
{
	public sealed class map
	{
		static map()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			Init();
		}

		public static void Init()
		{
		}
	}
}
