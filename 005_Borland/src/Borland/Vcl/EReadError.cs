/*
 * Declares an exception type derived from EFilerError, plus a nested class go that records
 * EReadError's type handle and parent and builds new EReadError instances through three factory
 * overloads matching the constructors.
 */
using Borland.Vcl.Units;

namespace Borland.Vcl
{
	[Borland.Delphi.TUnitName("Borland.Vcl.Classes")]
	public class EReadError : Borland.Vcl.EFilerError
	{
		static EReadError()
		{
			// Runs the Classes unit's static constructor before any EReadError is first used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
		}
		
		public EReadError() : base()
		{
		}
		
		public EReadError(string message) : base(message)
		{
		}
		
		public EReadError(string message, System.Exception innerException) : base(message, innerException)
		{
		}
		
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class go : Borland.Vcl.EFilerError.gg
		{
			public static EReadError.go ahc;

			// Constructors.
			public go() : base()
			{
				FInstanceTypeHandle = typeof(Borland.Vcl.EReadError).TypeHandle;
				// Points to EFilerError.gg's shared agu instance as the parent.
				FClassParent = Borland.Vcl.EFilerError.gg.agu;
			}

			// Static constructor.
			static go()
			{
				// Sets up the shared ahc instance, then runs EReadError's own static setup.
				ahc = new Borland.Vcl.EReadError.go();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.EReadError).TypeHandle);
			}

			// Methods.
			public override object __n44d8890f883820620ec58307()
			{
				// Each overload calls the EReadError constructor with the same arguments.
				return new Borland.Vcl.EReadError();
			}
			
			public override object __n44d8890f883820620ec58307(string message)
			{
				return new Borland.Vcl.EReadError(message);
			}
			
			public override object __n44d8890f883820620ec58307(string message, System.Exception innerException)
			{
				return new Borland.Vcl.EReadError(message, innerException);
			}
		}
	}
}
