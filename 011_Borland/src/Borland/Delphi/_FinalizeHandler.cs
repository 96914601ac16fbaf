/*
 * Delegate type for a parameterless handler; OnProcessExit holds one.
 */
namespace Borland.Delphi
{
	public delegate void _FinalizeHandler();
} // Borland.Delphi
