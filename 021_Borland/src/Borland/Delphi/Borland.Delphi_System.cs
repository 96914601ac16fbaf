/*
 * Declares the runtime's callback contracts: a pre-free notification interface, a by-name member
 * lookup reporting through an out parameter, and three delegate signatures.
 */
using System;
using System.Runtime.CompilerServices;
using System.Reflection;

namespace Borland.Delphi
{
	public interface IFreeNotify
	{
		void BeforeFree();
	}
	public interface IProxySystemSupport
	{
		bool GetMethodAddress([TAliasType(typeof(a))] a AClass, [System.Runtime.InteropServices.In] string AName, out System.Reflection.MemberInfo ACode);
	}
	public delegate void TVCLFreeNotify(object AInstance);
	public delegate string TVCLGetClassName(System.Type AType, string ASuggestedName);
	public delegate void _FinalizeHandler();
}
