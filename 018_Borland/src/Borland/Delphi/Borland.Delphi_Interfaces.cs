/*
 * Declares an interface called before an object is freed, one that looks up a method's MemberInfo
 * by class and name, and three delegate types.
 */
using System;
using System.Runtime.InteropServices;

namespace Borland.Delphi
{
	public interface IFreeNotify
	{
		void BeforeFree();
	}
	
	public interface IProxySystemSupport
	{
		bool GetMethodAddress([TAliasType(typeof(a))] a AClass, [In] string AName, out System.Reflection.MemberInfo ACode);
	}
	
	public delegate void TVCLFreeNotify(object AInstance);
	
	
	public delegate string TVCLGetClassName(Type AType, string ASuggestedName);
	
	
	public delegate void _FinalizeHandler();
}
