/*
 * An Exception subclass with the three standard constructors, plus a nested metaclass whose shared
 * Instance builds exceptions through virtual Create overloads. Static constructors ensure the
 * System unit's class initializer runs before either type is used.
 */
namespace Borland.Delphi
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  [TUnitName("Borland.Delphi.System")]
  public class EConvertError : Exception
  {
    static EConvertError()
    {
      // Forces the System unit's static initializer to run before any EConvertError is used.
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
    }

    public EConvertError()
    {
    }

    public EConvertError(string message)
        : base(message)
    {
    }

    public EConvertError(string message, Exception innerException)
        : base(message, innerException)
    {
    }


    [ComVisible(false), CLSCompliant(false)]
    public class MetaEConvertError : a
    {
      public static MetaEConvertError Instance;

      public MetaEConvertError()
      {
        // Records, in the inherited field, which type this metaclass describes.
        this.FInstanceTypeHandle = typeof(EConvertError).TypeHandle;
      }

      static MetaEConvertError()
      {
        // Publishes the shared Instance, then triggers EConvertError's static constructor, which
        // in turn initializes the System unit.
        Instance = new MetaEConvertError();
        RuntimeHelpers.RunClassConstructor(typeof(EConvertError).TypeHandle);
      }

      /// <summary>
      /// Each Create overload forwards to the matching constructor and returns the exception typed
      /// as object.
      /// </summary>
      public virtual object Create()
      {
        return new EConvertError();
      }

      public virtual object Create(string message)
      {
        return new EConvertError(message);
      }

      public virtual object Create(string message, Exception innerException)
      {
        return new EConvertError(message, innerException);
      }
    }
  }
}
