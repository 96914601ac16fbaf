/*
 * Delegate type that maps a Type and a suggested name to a string.
 */
namespace Borland.Delphi
{
	using System;

	public delegate string TVCLGetClassName(Type AType, string ASuggestedName);
} // Borland.Delphi
