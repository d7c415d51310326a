/*
 * Ensures Delphi's System unit is initialized first, then calls this unit's empty Init.
 */
namespace gameplay.Units
{
	public sealed class gameplay
	{
		static gameplay()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			Init();
		}

		public static void Init()
		{
		}
	}
}
