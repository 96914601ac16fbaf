/*
 * Declares interfaces and delegate types. Most of them are the types of static hook fields on the
 * System unit: free notification, method lookup for proxies, class-name choice and a finalize
 * handler.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Borland.Delphi {

    public interface IFreeNotify {
        void BeforeFree();
    }


    public interface IProxySystemSupport {
        bool GetMethodAddress(
            [param: TAliasType(typeof(TMetaClass))] TMetaClass AClass,
            [In] string AName,
            out MemberInfo ACode);
    }


    public delegate void TVCLFreeNotify(object AInstance);


    public delegate string TVCLGetClassName(Type AType, string ASuggestedName);


    public delegate void _FinalizeHandler();

}
