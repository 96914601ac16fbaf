/*
 * Delegate type for a handler that takes one object and returns nothing.
 */
namespace Borland.Delphi
{
	public delegate void TVCLFreeNotify(object AInstance);
} // Borland.Delphi
