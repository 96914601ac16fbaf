// Stand-in for Managed DirectX's Microsoft.DirectX.DirectSound (Device, Buffer): no sound is
// rendered. A buffer opens its WAV file, reads the file's length from its header and reports
// Status.Playing while it plays. Called members only.
namespace Microsoft.DirectX.DirectSound
{
	using System.Windows.Forms;
	using Microsoft.DirectX.AudioVideoPlayback;

	public enum CooperativeLevel { Priority }

	public enum BufferPlayFlags { Default }

	public class Device : System.IDisposable
	{
		/// <summary>Nothing is mixed, so the window and level that would share the sound card are not needed.</summary>
		public void SetCooperativeLevel(Control owner, CooperativeLevel level) { }

		public void Dispose() { }
	}

	public struct BufferStatus
	{
		public bool Playing { get; internal set; }
	}

	public class Buffer : System.IDisposable
	{
		private Audio sound;

		/// <summary>Opens a WAV file; a missing file throws the file's error.</summary>
		public Buffer(string fileName, Device device) { sound = new Audio(fileName); }

		/// <summary>Default flags play the sound once.</summary>
		public void Play(int priority, BufferPlayFlags flags) { sound.Play(); }

		public BufferStatus Status => new BufferStatus { Playing = sound.Playing };

		/// <summary>Stops the sound.</summary>
		public void Dispose() { sound.Dispose(); }
	}
}
