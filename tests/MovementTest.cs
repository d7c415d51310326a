/*
 * Drives the player's motion code one frame at a time and checks the exact numbers it produces.
 * Step always passes the same 5x5 grid of rows to newPosition. The tests cover turning, forward
 * speed with the boost ramp, the jump arc, walls, falling and reset. The key test is separate: it
 * presses keys through Game.Key and reads them back through GetEnter.
 */
using System;
using System.Windows.Forms;
using Xunit;

public class MovementTest
{
	// floor all round the centre, a wall row at the top, void at the bottom right
	static readonly string[] Rows = { "22222", "21112", "21112", "21100", "21100" };

	static perso.TPos At(double x, double z, double angle)
	{
		perso.TPos pos = new perso.TPos();
		pos.x = x;
		pos.z = z;
		pos.angle = angle;
		return pos;
	}

	static void Step(MP.TMP motion, ref perso.TPos pos, gameplay.TTouches keys)
	{
		// The two 5s give the grid's size and have to match Rows if it changes.
		motion.newPosition(ref pos, ref keys, Rows, 5, 5);
	}

	[Fact]
	public void KeyFlagsFollowTheKeyboard()
	{
		gameplay.TGameP input = new gameplay.TGameP();
		input.keyboard = new Microsoft.DirectX.DirectInput.Device(Microsoft.DirectX.DirectInput.SystemGuid.Keyboard);
		input.keyboard.Acquire();
		perso.TPos pos = new perso.TPos();
		Keys[] keys = { Keys.Up, Keys.Down, Keys.Right, Keys.Left, Keys.R, Keys.Space, Keys.V };
		foreach (Keys key in keys)
			Game.Key(key, true);
		input.GetEnter(ref pos, ref input.Touches);
		gameplay.TTouches t = input.Touches;
		// Holding all seven keys sets every flag, and Space also sets jump on the position.
		Assert.Equal(new[] { true, true, true, true, true, true, true, true }, new[] { t.Ha, t.ba, t.Dr, t.Ga, t.R, t.saut, t.boost, pos.jump });
		foreach (Keys key in keys)
			Game.Key(key, false);
		input.GetEnter(ref pos, ref input.Touches);
		t = input.Touches;
		// Only the seven key flags are checked after release, not pos.jump.
		Assert.Equal(new bool[7], new[] { t.Ha, t.ba, t.Dr, t.Ga, t.R, t.saut, t.boost });
	}

	[Fact]
	public void TurnsAndWrapsAtZeroAndTwoPi()
	{
		MP.TMP motion = new MP.TMP();
		perso.TPos pos = At(2, 2, 1);
		Step(motion, ref pos, new gameplay.TTouches { Dr = true });
		// A right turn subtracts 0.05 rad each frame, so 1 becomes 0.95, and a left turn adds the
		// 0.05 back.
		Assert.Equal(0.95, pos.angle, 10);
		Step(motion, ref pos, new gameplay.TTouches { Ga = true });
		Assert.Equal(1.0, pos.angle, 10);
		pos.angle = 0.02;
		Step(motion, ref pos, new gameplay.TTouches { Dr = true });
		// The wrap does not carry the remainder: a right turn from 0.02 ends at 2π − 0.05, not at
		// 2π − 0.03.
		Assert.Equal(2 * Math.PI - 0.05, pos.angle, 10);
		pos.angle = 2 * Math.PI - 0.03;
		Step(motion, ref pos, new gameplay.TTouches { Ga = true });
		// Turning left from 2π − 0.03 likewise ends at 0.05, not at 0.02.
		Assert.Equal(0.05, pos.angle, 10);
	}

	[Fact]
	public void MovesForwardWithTheBoostRampAndJumpsInAnArc()
	{
		MP.TMP motion = new MP.TMP();
		perso.TPos pos = At(2, 2.5, Math.PI / 2);
		Step(motion, ref pos, new gameplay.TTouches());
		Step(motion, ref pos, new gameplay.TTouches { Ha = true });
		// Moving forward at angle π/2 moves the player 0.2 along −z and leaves x unchanged: 2.5
		// becomes 2.3.
		Assert.Equal(2.3, pos.z, 10);
		Assert.Equal(2.0, pos.x, 10);
		// boost: cboost = 2 - 1/j, j from 1 by 0.02 a frame, back to 1 on release
		Step(motion, ref pos, new gameplay.TTouches { boost = true });
		Step(motion, ref pos, new gameplay.TTouches { boost = true });
		Assert.Equal(2 - 1 / 1.02, motion.cboost, 10);
		Step(motion, ref pos, new gameplay.TTouches { Ha = true, boost = true });
		// This step moves 0.2 × (2 − 1/1.02), about 0.204, so the move uses the factor reached on
		// the previous frame.
		Assert.Equal(2.3 - 0.2 * (2 - 1 / 1.02), pos.z, 10);
		Step(motion, ref pos, new gameplay.TTouches());
		// Releasing boost sets the factor back to exactly 1.
		Assert.Equal(1.0, motion.cboost);
		// boost held from the very first frame starts the ramp at 1 too
		MP.TMP boosted = new MP.TMP();
		perso.TPos runner = At(2, 2.5, Math.PI / 2);
		Step(boosted, ref runner, new gameplay.TTouches { Ha = true, boost = true });
		Step(boosted, ref runner, new gameplay.TTouches { Ha = true, boost = true });
		// The first two boosted frames still move at factor 1: 2.5 − 0.2 − 0.2 = 2.1.
		Assert.Equal(2.1, runner.z, 10);

		// the jump: y = sin(0.1 i), i from 0.5 by 1.5, until it lands back at 0
		Step(motion, ref pos, new gameplay.TTouches { saut = true });
		Assert.True(pos.saut);
		Assert.Equal(Math.Sin(0.05), pos.y, 10);
		int frames = 1;
		double top = pos.y;
		// The cap of 100 frames ends the loop if the jump never lands.
		while (pos.saut && frames < 100)
		{
			Step(motion, ref pos, new gameplay.TTouches());
			top = Math.Max(top, pos.y);
			frames++;
		}
		// The jump lands when i = 0.5 + 1.5k first reaches 31.4 (0.1 i ≥ π); that happens at k =
		// 21 with i = 32, so the jump takes 22 frames.
		Assert.Equal(22, frames);
		// The last frame's sine, sin(3.2), is negative, but y comes back as exactly 0.
		Assert.Equal(0.0, pos.y);
		// The peak comes near i = 15.5, where sin(1.55) is about 0.9998.
		Assert.True(top > 0.99);
	}

	[Fact]
	public void WallsBlockBySideAndHeading()
	{
		MP.TMP motion = new MP.TMP();
		// The base zone has floor on all four sides, and each case turns one side into a wall.
		MP.TZone floor = new MP.TZone { u = '1', d = '1', r = '1', l = '1' };
		var cases = new[]
		{
			// side, heading, blocked
			Tuple.Create('u', 4.0, true), Tuple.Create('u', 2.0, false),
			Tuple.Create('d', 2.0, true), Tuple.Create('d', 4.0, false),
			Tuple.Create('r', 3.0, true), Tuple.Create('r', 0.5, false),
			Tuple.Create('l', 0.5, true), Tuple.Create('l', 5.0, true), Tuple.Create('l', 3.0, false),
		};
		foreach (var c in cases)
		{
			MP.TZone zone = floor;
			if (c.Item1 == 'u') zone.u = '2';
			if (c.Item1 == 'd') zone.d = '2';
			if (c.Item1 == 'r') zone.r = '2';
			if (c.Item1 == 'l') zone.l = '2';
			perso.TPos pos = At(3, 3, c.Item2);
			// When a wall blocks the player, contact moves the coordinate on that axis back to the
			// cell index, 2. A heading away from the wall leaves it at 3.
			motion.contact(ref pos, 2, 2, zone);
			bool vertical = c.Item1 == 'u' || c.Item1 == 'd';
			// A case counts as blocked exactly when that coordinate became 2, and the other axis
			// must stay at 3.
			Assert.True(c.Item3 == ((vertical ? pos.z : pos.x) == 2), c.Item1 + " at " + c.Item2);
			Assert.Equal(3.0, vertical ? pos.x : pos.z);
		}

		// in the level, walking -z stops at the top wall row, whose zone begins at z = 0.5
		perso.TPos walker = At(2, 2, Math.PI / 2);
		for (int i = 0; i < 20; i++)
			Step(motion, ref walker, new gameplay.TTouches { Ha = true });
		// Walking forward for 20 frames at 0.2 would reach z = −2, but the wall row stops the
		// player somewhere between 0.7 and 1.1.
		Assert.InRange(walker.z, 0.7, 1.1);
		Assert.Equal(0.0, walker.y);
	}

	[Fact]
	public void FallsWhereNoFloorIsAndResetPutsThePlayerBackAtTheStart()
	{
		MP.TMP motion = new MP.TMP();
		perso.TPos pos = At(3.5, 3.5, 0);
		// Over a void cell, moving forward leaves x where it is, and y drops by 0.2.
		Step(motion, ref pos, new gameplay.TTouches { Ha = true });
		Assert.Equal(3.5, pos.x);
		Assert.Equal(-0.2, pos.y, 10);
		Step(motion, ref pos, new gameplay.TTouches());
		// The player keeps falling on the frames that follow.
		Assert.True(pos.y < -0.2);
		// within a cell of the far edges, the cells sampled ahead would lie past the rows
		perso.TPos edge = At(4.45, 2, 0);
		// The first edge frame only has to run without an exception.
		Step(motion, ref edge, new gameplay.TTouches());
		edge = At(2, 4.45, 0);
		Step(motion, ref edge, new gameplay.TTouches());
		// The second edge frame must also start a fall.
		Assert.True(edge.y < 0);
		Step(motion, ref pos, new gameplay.TTouches { R = true });
		// R puts the player back at the reset position, even in the middle of a fall.
		Assert.Equal(new[] { 2.0, 0.0, 21.0, 1.57 }, new[] { pos.x, pos.y, pos.z, pos.angle });
	}
}
