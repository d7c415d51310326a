/*
 * Checks the twenty spheres that the decor makes on a 10 by 10 level, and how one ia step moves
 * them.
 */
using System;
using Xunit;

public class DecorTest
{
	[Fact]
	public void SpheresRiseByTheirScaleAndComeBackBelowOnceAboveTen()
	{
		Decor.TDecor decor = new Decor.TDecor();
		decor.initialize(10, 10, Game.Device());
		Assert.Equal(20, decor.spheres.Length);
		foreach (Decor.TSpheres sphere in decor.spheres)
			Assert.InRange(sphere.pos.y, -40, 9);

		decor.spheres[0].pos.y = 0;
		decor.spheres[0].scale = 0.5;
		decor.spheres[1].pos.y = 9.9;
		decor.spheres[1].scale = 1;
		// Sphere 0 at height 0 with scale 0.5 must end at 0.4. Sphere 1 at 9.9 with scale 1 goes
		// past ten and restarts at -40, with a scale of 1, 1/2, 1/3 or 1/4 and x within -20..29.
		decor.ia(10, 10);
		Assert.Equal(0.4, decor.spheres[0].pos.y, 10);
		Assert.Equal(-40, decor.spheres[1].pos.y);
		Assert.Contains(1 / decor.spheres[1].scale, new[] { 1.0, 2.0, 3.0, 4.0 });
		Assert.InRange(decor.spheres[1].pos.x, -20, 29);
	}
}
