using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.DirectX.DirectInput;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>What the tests share: a device, keys and level files.</summary>
static class Game
{
	/// <summary>The device as the game window makes it.</summary>
	public static Microsoft.DirectX.Direct3D.Device Device()
	{
		D3D.TMG window = new D3D.TMG();
		window.Initialize();
		return window.FDevice;
	}

	/// <summary>A key-down or key-up message, as the program's message loop hands it to the keyboard.</summary>
	public static void Key(Keys key, bool down)
	{
		Message m = Message.Create(IntPtr.Zero, down ? 0x100 : 0x101, (IntPtr) (int) key, IntPtr.Zero);
		new KeyMessages().PreFilterMessage(ref m);
	}

	/// <summary>Writes a level file under map/ and returns its name.</summary>
	public static string Level(params string[] rows)
	{
		string name = "test" + Guid.NewGuid().ToString("N") + ".txt";
		File.WriteAllText(Path.Combine("map", name), rows[0].Length + "\n" + rows.Length + "\n" + string.Join("\n", rows) + "\n");
		return name;
	}
}
