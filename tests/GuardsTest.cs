using System;
using System.Collections.Generic;
using Xunit;

public class GuardsTest
{
	[Fact]
	public void OneGuardAPostPatrollingTheSquareAndTakingALifeAFrameOfContact()
	{
		AI.TAI guards = new AI.TAI();
		guards.initialize(new[] { "0000", "0aa0", "0000" }, 4, 3, Game.Device());
		Assert.Equal(2, guards.nbCops);
		Assert.Equal(new[] { 1.0, 1.0, 2.0, 1.0 }, new[] { guards.Cops[0].pos_central.x, guards.Cops[0].pos_central.z, guards.Cops[1].pos_central.x, guards.Cops[1].pos_central.z });

		// both guards start at their south-west corner, 1 from the player: two touch, two lives a frame
		perso.TPos player = new perso.TPos();
		player.x = 0.5;
		int life = 100;
		guards.ia(player, ref life);
		Assert.Equal(98, life);
		player.x = 10;
		guards.ia(player, ref life);
		Assert.Equal(98, life);

		// one lap: +z, +x, -z, -x, each edge left only once the heading has turned to its quarter
		List<string> legs = new List<string>();
		double x = guards.Cops[0].pos.x, z = guards.Cops[0].pos.z;
		for (int tick = 0; tick < 1000 && legs.Count < 5; tick++)
		{
			guards.ia(player, ref life);
			AI.TCop cop = guards.Cops[0];
			string leg = (cop.pos.x > x ? "+x" : cop.pos.x < x ? "-x" : cop.pos.z > z ? "+z" : cop.pos.z < z ? "-z" : null);
			if (leg != null && (legs.Count == 0 || !legs[legs.Count - 1].StartsWith(leg)))
				legs.Add(leg + " " + Math.Round(cop.pos.angle, 4) + " at " + Math.Round(x) + "," + Math.Round(z));
			Assert.InRange(cop.pos.x, 0 - 0.06, 2 + 0.06);
			Assert.InRange(cop.pos.z, 0 - 0.06, 2 + 0.06);
			x = cop.pos.x;
			z = cop.pos.z;
		}
		Assert.Equal(new[] { "+z 0 at 0,0", "+x 1.5708 at 0,2", "-z 3.1416 at 2,2", "-x 4.7124 at 2,0", "+z 0 at 0,0" }, legs);
		Assert.Equal(98, life);
	}
}
