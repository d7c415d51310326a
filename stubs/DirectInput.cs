// Stand-in for Managed DirectX's DirectInput: the keyboard device. The keyboard is the program's
// own: the keys held down in any of its windows, as the key-down and key-up window messages
// report them, whichever window asked, as a background, non-exclusive keyboard reads them.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Microsoft.DirectX.DirectInput
{
	public static class SystemGuid
	{
		public static readonly Guid Keyboard = new Guid("6f1d2b61-d5a0-11cf-bfc7-444553540000");
	}

	[Flags]
	public enum CooperativeLevelFlags { NonExclusive = 2, Background = 8 }

	/// <summary>Each key has the value of its Windows virtual-key code.</summary>
	public enum Key
	{
		Return = Keys.Return,
		Space = Keys.Space,
		LeftArrow = Keys.Left,
		UpArrow = Keys.Up,
		RightArrow = Keys.Right,
		DownArrow = Keys.Down,
		R = Keys.R,
		V = Keys.V
	}

	public class KeyboardState
	{
		readonly HashSet<Key> down;

		internal KeyboardState(HashSet<Key> held)
		{
			down = new HashSet<Key>(held);
		}

		public bool this[Key key]
		{
			get { return down.Contains(key); }
		}
	}

	public class Device
	{
		internal static readonly HashSet<Key> Held = new HashSet<Key>();

		static Device()
		{
			Application.AddMessageFilter(new KeyMessages());
		}

		public Device(Guid deviceGuid)
		{
		}

		public void SetCooperativeLevel(Control parent, CooperativeLevelFlags flags)
		{
		}

		public void Acquire()
		{
		}

		public KeyboardState GetCurrentKeyboardState()
		{
			lock (Held)
				return new KeyboardState(Held);
		}
	}

	/// <summary>Keeps Device.Held from the key messages that the program's message loop takes.</summary>
	internal class KeyMessages : IMessageFilter
	{
		const int WM_KEYDOWN = 0x100, WM_KEYUP = 0x101, WM_SYSKEYDOWN = 0x104, WM_SYSKEYUP = 0x105;

		public bool PreFilterMessage(ref Message m)
		{
			Key key = (Key) (int) m.WParam;
			lock (Device.Held)
			{
				if (m.Msg == WM_KEYDOWN || m.Msg == WM_SYSKEYDOWN)
					Device.Held.Add(key);
				else if (m.Msg == WM_KEYUP || m.Msg == WM_SYSKEYUP)
					Device.Held.Remove(key);
			}
			return false;
		}
	}
}
