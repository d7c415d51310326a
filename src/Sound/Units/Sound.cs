/*
 * Ensures Delphi's System unit is initialized, then calls this unit's empty Init.
 */
namespace Sound.Units
{
	public sealed class Sound
	{
		static Sound()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			Init();
		}

		public static void Init()
		{
		}
	}
}
