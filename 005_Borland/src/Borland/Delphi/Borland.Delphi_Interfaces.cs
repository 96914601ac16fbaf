/*
 * Declares a pre-free notification interface, callback delegates and a method-lookup interface;
 * several of them type static hook fields in the runtime unit.
 */
#pragma warning disable 1591

namespace Borland.Delphi
{
using System;

public interface IFreeNotify {
	void BeforeFree();
}

public delegate void TVCLFreeNotify(object AInstance);
public delegate string TVCLGetClassName(Type AType, string ASuggestedName);

public interface IProxySystemSupport {
	bool GetMethodAddress([TAliasType(typeof(Borland.Delphi.a))] Borland.Delphi.a AClass, [System.Runtime.InteropServices.In] string AName, out System.Reflection.MemberInfo ACode);
}

public delegate void _FinalizeHandler();

}
