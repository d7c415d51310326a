/*
 * Ensures Delphi's System unit is initialized, then calls this unit's empty Init.
 */
namespace perso.Units
{
	public sealed class perso
	{
		static perso()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			Init();
		}

		public static void Init()
		{
		}
	}
}
