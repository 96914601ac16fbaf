/*
 * Defines an attribute for constructors and methods that stores a name, plus a nested metaclass
 * whose shared instance builds new attributes from a name. Static constructors make sure the
 * System unit class is initialized first.
 */
using System;
using System.Runtime.CompilerServices;


namespace Borland.Delphi
{
    [TUnitName("Borland.Delphi.System")]
    [System.AttributeUsageAttribute(AttributeTargets.Constructor | AttributeTargets.Method)]
    public class TIdentifierAttribute : Attribute
    {
        private string FName;

        public TIdentifierAttribute(string Name)
        {
            FName = Name;
        }

        [System.ComponentModel.BrowsableAttribute(false)]
        public string Name
        {
            get
            {
                return FName;
            }
        }

        /// <summary>
        /// Runs the static initializer of Borland.Delphi.Units.System before this type is first
        /// used.
        /// </summary>
        static TIdentifierAttribute()
        {
            RuntimeHelpers.RunClassConstructor(typeof (Borland.Delphi.Units.System).TypeHandle);
        }

        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class Meta : Borland.Delphi.a
        {
            public static TIdentifierAttribute.Meta Instance;

            public Meta()
            {
                FInstanceTypeHandle = typeof (TIdentifierAttribute).TypeHandle;
            }

            /// <summary>
            /// Sets the shared Instance first, then runs TIdentifierAttribute's class constructor,
            /// which in turn initializes the System unit class.
            /// </summary>
            static Meta()
            {
                TIdentifierAttribute.Meta.Instance = new TIdentifierAttribute.Meta();
                RuntimeHelpers.RunClassConstructor(typeof (TIdentifierAttribute).TypeHandle);
            }

            /// <summary>
            /// Virtual factory, so subclasses can override it; the new attribute is returned as
            /// Object.
            /// </summary>
            public virtual Object Create(string Name)
            {
                return new TIdentifierAttribute(Name);
            }
        }
    }
}
