// Stand-in for Managed DirectX's Microsoft.DirectX.AudioVideoPlayback (Audio, Video): no sound or
// picture is rendered. An object opens its file and reads the file's length from its header (WAV:
// data bytes / bytes per second; AVI: frames x microseconds per frame), reports Playing while it
// plays and raises Ending, on the thread that started it, when that length has run out.
// Called members only.
namespace Microsoft.DirectX.AudioVideoPlayback
{
	using System;
	using System.Drawing;
	using System.IO;
	using System.Windows.Forms;

	public class Audio : IDisposable
	{
		private Timer clock;

		public event EventHandler Ending;

		/// <summary>Opens a WAV file; a missing file throws the file's error.</summary>
		public Audio(string fileName) : this(WavLength(fileName)) { }

		internal Audio(TimeSpan length)
		{
			clock = new Timer { Interval = Math.Max(1, (int)length.TotalMilliseconds) };
			clock.Tick += (s, e) => { clock.Stop(); Ending?.Invoke(this, EventArgs.Empty); };
		}

		public bool Playing => clock.Enabled;

		public void Play() { clock.Start(); }

		public void Stop() { clock.Stop(); }

		public void Dispose() { clock.Dispose(); }

		internal static TimeSpan WavLength(string fileName)
		{
			using (var file = new BinaryReader(File.OpenRead(fileName)))
			{
				file.BaseStream.Seek(12, SeekOrigin.Begin);
				int bytesPerSecond = 0;
				while (true)
				{
					string id = new string(file.ReadChars(4));
					int size = file.ReadInt32();
					if (id == "data") return TimeSpan.FromSeconds((double)size / bytesPerSecond);
					if (id == "fmt ") { file.ReadInt64(); bytesPerSecond = file.ReadInt32(); size -= 12; }
					file.BaseStream.Seek(size + (size & 1), SeekOrigin.Current);
				}
			}
		}
	}

	/// <summary>A video: its sound track (Audio) keeps its time; Owner and Size say where it would show.</summary>
	public class Video : IDisposable
	{
		public event EventHandler Ending;

		private Video(TimeSpan length)
		{
			Audio = new Audio(length);
			Audio.Ending += (s, e) => Ending?.Invoke(this, e);
		}

		/// <summary>Opens an AVI file; a missing file throws the file's error.</summary>
		public static Video FromFile(string fileName)
		{
			using (var file = new BinaryReader(File.OpenRead(fileName)))
			{
				// RIFF 'AVI ', LIST 'hdrl', then 'avih': microseconds per frame, ..., total frames.
				file.BaseStream.Seek(32, SeekOrigin.Begin);
				long microsecondsPerFrame = file.ReadInt32();
				file.BaseStream.Seek(12, SeekOrigin.Current);
				return new Video(TimeSpan.FromTicks(10 * microsecondsPerFrame * file.ReadInt32()));
			}
		}

		public Control Owner { get; set; }

		public Size Size { get; set; }

		public Audio Audio { get; }

		public bool Playing => Audio.Playing;

		public void Play() { Audio.Play(); }

		public void Stop() { Audio.Stop(); }

		public void Dispose() { Audio.Dispose(); }
	}
}
