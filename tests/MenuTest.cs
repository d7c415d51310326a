/*
 * Drives the start menu with simulated key messages and checks that only Return on the first of
 * the five options sets launch.
 */
using System.Windows.Forms;
using Xunit;

public class MenuTest
{
	/// <summary>
	/// Each press spans two menu frames: the key is held during one and released during the next.
	/// </summary>
	static void Press(menu.TMenu startMenu, Microsoft.DirectX.Direct3D.Device device, Keys key)
	{
		Game.Key(key, true);
		startMenu.main(device);
		Game.Key(key, false);
		startMenu.main(device);
	}

	[Fact]
	public void UpAndDownWrapThroughFiveOptionsAndReturnLaunchesOnlyTheFirst()
	{
		Microsoft.DirectX.Direct3D.Device device = Game.Device();
		menu.TMenu startMenu = new menu.TMenu();
		startMenu.Initialize(device);
		Press(startMenu, device, Keys.Down);
		// Return on the second option leaves launch false.
		Press(startMenu, device, Keys.Return);
		Assert.False(startMenu.launch);
		// Up from the second option to the first, Up again wraps to the fifth, Down wraps back
		Press(startMenu, device, Keys.Up);
		Press(startMenu, device, Keys.Up);
		Press(startMenu, device, Keys.Return);
		Assert.False(startMenu.launch);
		Press(startMenu, device, Keys.Down);
		Press(startMenu, device, Keys.Return);
		Assert.True(startMenu.launch);
	}
}
