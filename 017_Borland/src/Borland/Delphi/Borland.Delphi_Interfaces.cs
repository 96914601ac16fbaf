using System;
using System.Reflection;
using System.Runtime.InteropServices;
namespace Borland.Delphi {
	
	/// <summary>
	/// Declaring interface Borland.Delphi.IFreeNotify
	/// </summary>
	public interface IFreeNotify
	{
		/// <summary>
		/// Member Borland.Delphi.IFreeNotify.BeforeFree
		/// </summary>
		void BeforeFree();
	}

	/// <summary>
	/// Declaring interface Borland.Delphi.IProxySystemSupport
	/// </summary>
	public interface IProxySystemSupport
	{
		/// <summary>
		/// Documentation: <see langword="function" /> Borland.Delphi.IProxySystemSupport.GetMethodAddress(AClass: [Borland.Delphi.TAliasType(System.MetaType)]  Borland.Delphi.MetaType;  AName: [Borland.Delphi.In]  System.String;  ACode: [Borland.Delphi.Out]  System.Reflection.MemberInfo):  System.Boolean;
		/// </summary>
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
