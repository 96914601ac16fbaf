using System;
using System.Reflection;
using System.Runtime.InteropServices;
namespace Borland.Delphi {
	
	public interface IFreeNotify
	{
		void BeforeFree();
	}

	public interface IProxySystemSupport
	{
		bool GetMethodAddress([TAliasType(typeof(a))] a AClass, [In] string AName, out MemberInfo ACode);
	}

	/// <summary>
	/// Callback delegate for the field System.VCLFreeNotify
	/// </summary>
	public delegate void TVCLFreeNotify(object AInstance);
	/// <summary>
	/// Callback delegate for the field System.VCLGetClassName
	/// </summary>
	public delegate string TVCLGetClassName(Type AType, string ASuggestedName);
	/// <summary>The type of System.OnProcessExit.</summary>
	public delegate void _FinalizeHandler();
}
