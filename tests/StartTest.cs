/*
 * Runs Main on its own STA background thread and finds the TMG window through
 * Application.OpenForms. It then polls the device's view matrix, first for the menu camera and
 * then, with Return held, for the level camera. The second test checks that setting ClientSize
 * raises Resize on each of the three window types.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.DirectX;
using Xunit;

public class StartTest
{
	/// <summary>
	/// Polls every 50 ms for up to 20 s, then checks the condition one last time so the result
	/// reflects the final state.
	/// </summary>
	static bool Until(Func<bool> condition)
	{
		Stopwatch waited = Stopwatch.StartNew();
		while (!condition() && waited.Elapsed.TotalSeconds < 20)
			Thread.Sleep(50);
		return condition();
	}

	[Fact]
	public void MainOpensTheMenuLaunchesTheLevelOnReturnAndEndsWhenTheWindowCloses()
	{
		Thread main = new Thread(Lantelix.Units.Lantelix.Main);
		main.SetApartmentState(ApartmentState.STA);
		main.IsBackground = true;
		main.Start();
		D3D.TMG window = null;
		Assert.True(Until(() => (window = Application.OpenForms.OfType<D3D.TMG>().FirstOrDefault()) != null && window.FDevice != null));
		try
		{
			// the menu's camera, then, with Return held, the one that TMG.Render sets for the player at the start
			Matrix menuView = Matrix.LookAtLH(new Vector3(0, 0, -3.41f), new Vector3(0, 0, 0), new Vector3(0, 1, 0));
			Assert.True(Until(() => window.FDevice.Transform.View.Equals(menuView)));
			perso.TPos start = new perso.TPos();
			// reset fills in the start position. The expected eye is 4 units along the heading at
			// height 3, and it looks at the point 4 units the other way at the player's height.
			new MP.TMP().reset(ref start);
			Matrix view = Matrix.LookAtLH(
				new Vector3((float) (start.x + 4 * Math.Cos(start.angle)), 3, (float) (start.z + 4 * Math.Sin(start.angle))),
				new Vector3((float) (start.x - 4 * Math.Cos(start.angle)), (float) start.y, (float) (start.z - 4 * Math.Sin(start.angle))),
				new Vector3(0, 1, 0));
			Game.Key(Keys.Return, true);
			Assert.True(Until(() => window.FDevice.Transform.View.Equals(view)));
		}
		finally
		{
			// Return is released whatever happens. The window is closed through BeginInvoke
			// because it was created on Main's thread.
			Game.Key(Keys.Return, false);
			window.BeginInvoke(new Action(window.Close));
		}
		// Main has to return within 20 s of the window closing.
		Assert.True(main.Join(TimeSpan.FromSeconds(20)));
	}

	[Fact]
	public void ResizingAGameWindowRaisesItsResizeEvent()
	{
		foreach (Form window in new Form[] { new D3D.TMG(), new menu.TMenu(), new D3D.TD3D() })
		{
			bool resized = false;
			window.Resize += delegate { resized = true; };
			window.ClientSize = new System.Drawing.Size(640, 480);
			Assert.True(resized, window.GetType().Name);
		}
	}
}
