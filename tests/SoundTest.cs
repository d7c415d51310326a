/*
 * Loads four secondary buffers and checks which ones are playing. PlayAllSound picks sounds from
 * the position and the keys, and each single-buffer control acts only on the index it is given.
 */
using System.Linq;
using Xunit;

public class SoundTest
{
	static Sound.TSound Loaded()
	{
		Sound.TSound sound = new Sound.TSound();
		sound.LoadAll();
		return sound;
	}

	static int[] Playing(Sound.TSound sound)
	{
		// This returns the indexes of the playing buffers, 0 to 3, in ascending order.
		return Enumerable.Range(0, 4).Where(i => sound.FSecondaryBuffer[i].Status.Playing).ToArray();
	}

	[Fact]
	public void AFallCriesOnceUntilResetAndALandingPlaysTheJumpSound()
	{
		Sound.TSound sound = Loaded();
		perso.TPos pos = new perso.TPos();
		gameplay.TTouches keys = new gameplay.TTouches();
		pos.y = -0.2;
		sound.PlayAllSound(ref pos, ref keys);
		Assert.Single(Playing(sound));
		// A fall plays one of buffers 0 to 2, and the test does not fix which one.
		Assert.InRange(Playing(sound)[0], 0, 2);
		sound.StopAll();
		sound.PlayAllSound(ref pos, ref keys);
		// A second call at the same fall height plays nothing, so the cry plays only once.
		Assert.Empty(Playing(sound));
		keys.R = true;
		sound.PlayAllSound(ref pos, ref keys);
		// Pressing R arms the cry again.
		Assert.Single(Playing(sound));

		sound.StopAll();
		keys.R = false;
		pos.y = 0.5;
		sound.PlayAllSound(ref pos, ref keys);
		Assert.Empty(Playing(sound));
		pos.y = 0;
		sound.PlayAllSound(ref pos, ref keys);
		// Touching down at y = 0 after being in the air plays buffer 3.
		Assert.Equal(new[] { 3 }, Playing(sound));
		sound.StopAll();
		sound.PlayAllSound(ref pos, ref keys);
		// Staying at y = 0 does not play it again.
		Assert.Empty(Playing(sound));
	}

	[Fact]
	public void EachControlActsOnItsBuffer()
	{
		Sound.TSound sound = Loaded();
		sound.PlayNormal(1);
		sound.PlayLoop(2);
		Assert.Equal(new[] { 1, 2 }, Playing(sound));
		Assert.False(sound.FSecondaryBuffer[1].Status.Looping);
		Assert.True(sound.FSecondaryBuffer[2].Status.Looping);
		sound.Stop(2);
		Assert.Equal(new[] { 1 }, Playing(sound));
		sound.Volume(-500, 1);
		sound.Balance(300, 3);
		// The value comes first and the buffer index second, and only the named buffer changes.
		Assert.Equal(new[] { 0, -500, 0, 0 }, sound.FSecondaryBuffer.Select(b => b.Volume));
		Assert.Equal(new[] { 0, 0, 0, 300 }, sound.FSecondaryBuffer.Select(b => b.Pan));
		sound.PlayNormal(3);
		sound.StopAll();
		Assert.Empty(Playing(sound));
	}
}
