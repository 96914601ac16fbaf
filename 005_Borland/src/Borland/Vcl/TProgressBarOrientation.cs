/*
 * Byte-sized choice between a horizontal and a vertical progress bar layout.
 */
namespace Borland.Vcl
{
	public enum TProgressBarOrientation : byte
	{
		pbHorizontal = 0,
		pbVertical = 1
	}
}
