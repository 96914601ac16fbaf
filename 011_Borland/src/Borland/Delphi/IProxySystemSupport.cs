/*
 * Declares one lookup: it takes an a instance and a name, reports success as a bool and passes
 * back a MemberInfo.
 */
namespace Borland.Delphi
{
    using System;
    using System.Runtime.InteropServices;
    using System.Reflection;

    public interface IProxySystemSupport
    {
        // 
        // Public methods
        // 
        bool GetMethodAddress([TAliasType(typeof(a))] a AClass, [In] String AName, out MemberInfo ACode);
    }
} // Borland.Delphi
