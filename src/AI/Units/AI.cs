/*
 * Ensures Delphi's System unit is initialized, then calls this unit's empty Init.
 */
namespace AI.Units
{
	public sealed class AI
	{
		static AI()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			Init();
		}

		public static void Init()
		{
		}
	}
}
