// Stand-in for the parts of Borland's Delphi for .NET runtime (Borland.Delphi.dll) that no
// first-commit file holds: the class reference base, the default helper object, TObjectHelper and
// the attribute types the System unit names. Called members only.
namespace Borland.Delphi
{
	using System;

	/// <summary>The class reference (metaclass) base: it stands for the class whose type handle it holds.</summary>
	public partial class a
	{
		protected RuntimeTypeHandle FInstanceTypeHandle;
		protected a FClassParent;

		public a() { }

		public a(RuntimeTypeHandle ATypeHandle) { FInstanceTypeHandle = ATypeHandle; }

		public void SetInstanceType(RuntimeTypeHandle ATypeHandle) { FInstanceTypeHandle = ATypeHandle; }
	}

	/// <summary>The System unit's default helper object.</summary>
	public class c { }

	/// <summary>The methods every Delphi object has, for .NET objects.</summary>
	public partial class TObjectHelper
	{
		/// <summary>Free disposes what is disposable; a null reference is left alone.</summary>
		public static void Free(object Self)
		{
			if (Self is IDisposable disposable) disposable.Dispose();
		}
	}

	public class TClassHelperBase { }
	public class TAliasTypeBase { }

	[AttributeUsage(AttributeTargets.All)]
	public class MessageMethodAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.All)]
	public class RuntimeRequiredAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.All)]
	public class TMethodAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.All)]
	public class TClassHelperAttribute : Attribute { }

	/// <summary>Marks a parameter as an alias of another type.</summary>
	[AttributeUsage(AttributeTargets.All)]
	public class TAliasTypeAttribute : Attribute
	{
		public TAliasTypeAttribute(Type AType) { }
	}
}

namespace Borland.Vcl.Units
{
	/// <summary>The StdCtrls unit class, whose class constructor initialises the unit.</summary>
	public sealed class StdCtrls { }
}
