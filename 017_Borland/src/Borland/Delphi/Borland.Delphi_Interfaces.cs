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
	/// Callback delegate for property Borland.Delphi.VCLFreeNotify
	/// </summary>
	public delegate void TVCLFreeNotify(object AInstance);
	/// <summary>
	/// Callback delegate for property Borland.Delphi.VCLGetClassName
	/// </summary>
	public delegate string TVCLGetClassName(Type AType, string ASuggestedName);
	/// <summary>A callback delegate that represents a class constructor.</summary>
	public delegate void _FinalizeHandler();
}
