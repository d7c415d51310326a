/*
 * Ensures Delphi's System unit is initialized, then calls this unit's empty Init.
 */
namespace skybox.Units
{
	public sealed class skybox
	{
		static skybox()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			Init();
		}

		public static void Init()
		{
		}
	}
}
