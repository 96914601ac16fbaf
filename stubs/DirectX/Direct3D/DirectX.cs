// Stand-in for Managed DirectX's Microsoft.DirectX namespace beside the maths: the exception base
// that every DirectX error derives from, and the stream a locked buffer hands out.
namespace Microsoft.DirectX
{
	using System;

	public class DirectXException : Exception
	{
		public DirectXException(string message) : base(message) { }
	}

	/// <summary>The locked region of a buffer: what is written to it becomes the buffer's contents.</summary>
	public class GraphicsStream
	{
		private readonly Direct3D.VertexBuffer buffer;

		internal GraphicsStream(Direct3D.VertexBuffer buffer) { this.buffer = buffer; }

		/// <summary>Copies the array (of vertex structs) into the buffer.</summary>
		public void Write(Array value)
		{
			buffer.Store((Array)value.Clone());
		}
	}
}
