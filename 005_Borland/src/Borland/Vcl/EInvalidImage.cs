/*
 * Defines an exception type derived from EFilerError, plus a nested metaclass that can construct
 * it. The metaclass keeps one shared Instance, created in its static constructor, which records
 * the exception's type handle and parent. Its three overrides build an EInvalidImage from no
 * arguments, from a message, or from a message plus an inner exception.
 */
namespace Borland.Vcl
{
    [global::Borland.Delphi.TUnitName("Borland.Vcl.Classes")]
    public class EInvalidImage : global::Borland.Vcl.EFilerError
    {
        static EInvalidImage()
        {
            // Forces the static initialization of the Classes unit to run before this type is
            // used.
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Classes).TypeHandle);
        }

        public EInvalidImage()
        {
        }

        public EInvalidImage(string message) : base(message)
        {
        }

        public EInvalidImage(string message, global::System.Exception innerException) : base(message, innerException)
        {
        }


        [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [global::System.CLSCompliantAttribute(false)]
        public class MetaEInvalidImage : global::Borland.Vcl.EFilerError.gg
        {
            public static global::Borland.Vcl.EInvalidImage.MetaEInvalidImage Instance;

            public MetaEInvalidImage()
            {
                FInstanceTypeHandle = typeof(global::Borland.Vcl.EInvalidImage).TypeHandle;
                FClassParent = global::Borland.Vcl.EFilerError.gg.agu;
            }

            static MetaEInvalidImage()
            {
                // Instance is assigned before the exception's class constructor is triggered, so
                // the shared metaclass already exists when that runs.
                Instance = new global::Borland.Vcl.EInvalidImage.MetaEInvalidImage();
                global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.EInvalidImage).TypeHandle);
            }

            /// <summary>
            /// Each overload passes its arguments unchanged to the matching EInvalidImage
            /// constructor.
            /// </summary>
            public override object __n44d8890f883820620ec58307()
            {
                return new global::Borland.Vcl.EInvalidImage();
            }

            public override object __n44d8890f883820620ec58307(string message)
            {
                return new global::Borland.Vcl.EInvalidImage(message);
            }

            public override object __n44d8890f883820620ec58307(string message, global::System.Exception innerException)
            {
                return new global::Borland.Vcl.EInvalidImage(message, innerException);
            }
        }
    }
}
