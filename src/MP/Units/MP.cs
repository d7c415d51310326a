/*
 * Ensures Delphi's System unit is initialized, then calls this unit's empty Init.
 */
namespace MP.Units
{
	public sealed class MP
	{
		static MP()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			Init();
		}

		public static void Init()
		{
		}
	}
}
