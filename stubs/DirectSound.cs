// Stand-in for Managed DirectX's DirectSound and AudioVideoPlayback: a sound device is not
// rebuilt. The files are opened (a missing one throws), but no sound comes out: each Play and
// Stop writes one line naming the file to standard output instead.
using System;
using System.IO;
using System.Windows.Forms;

namespace Microsoft.DirectX.DirectSound
{
	public enum CooperativeLevel { Priority = 2 }

	[Flags]
	public enum BufferPlayFlags { Default = 0, Looping = 1 }

	public class BufferDescription
	{
		public bool ControlPan;
		public bool ControlVolume;
		public bool ControlFrequency;
		public bool ControlEffects;
	}

	public class Device
	{
		public void SetCooperativeLevel(Control owner, CooperativeLevel level)
		{
		}
	}

	public struct BufferStatus
	{
		public bool Playing;
		public bool Looping;
	}

	public class SecondaryBuffer
	{
		readonly string fileName;
		BufferStatus status;
		public int Volume;
		public int Pan;

		public SecondaryBuffer(string fileName, BufferDescription desc, Device parent)
		{
			File.OpenRead(fileName).Dispose();
			this.fileName = fileName;
		}

		public BufferStatus Status
		{
			get { return status; }
		}

		public void Play(int priority, BufferPlayFlags flags)
		{
			status.Playing = true;
			status.Looping = (flags & BufferPlayFlags.Looping) != 0;
			Console.WriteLine((status.Looping ? "sound loop " : "sound play ") + fileName);
		}

		public void Stop()
		{
			status = new BufferStatus();
			Console.WriteLine("sound stop " + fileName);
		}
	}
}

namespace Microsoft.DirectX.AudioVideoPlayback
{
	public class Audio
	{
		readonly string fileName;

		public Audio(string fileName)
		{
			File.OpenRead(fileName).Dispose();
			this.fileName = fileName;
		}

		public void Play()
		{
			Console.WriteLine("music play " + fileName);
		}

		public void Stop()
		{
			Console.WriteLine("music stop " + fileName);
		}
	}
}
