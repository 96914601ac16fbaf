/*
 * Keeps process-wide runtime state in static fields and maps runtime types to TMetaClass objects,
 * caching each one in MetaTypeMap by type handle. The static constructor fills the month table and
 * seeds, then calls InitSystemUnit. GetMetaClass uses a metaclass the type declares itself, or
 * else builds one from its base type's metaclass. A lookup therefore recurses up the inheritance
 * chain and caches each level it resolves. ClassOf is the object-level entry point, and Length and
 * StrCmp treat null as empty.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Borland.Delphi;

namespace Borland.Delphi.Units
{
    public sealed class System
    {
        // Fields
        public static Encoding AnsiEncoding;
        /// <summary>
        /// Row 0 is common-year month lengths and row 1 is leap-year month lengths; they differ
        /// only at index 1, February.
        /// </summary>
        public static readonly ushort[][] MonthDays;
        public static object ConsoleDevice;
        [ThreadStatic]
        public static object RaisedException;
        public static TVCLFreeNotify VCLFreeNotify;
        public static TVCLGetClassName VCLGetClassName;
        public static bool TraditionalClassNames;
        public static IProxySystemSupport ProxySystemSupport;
        /// <summary>
        /// InitSystemUnit sets this to the calling thread, and a later call overwrites it.
        /// </summary>
        internal static Thread LMainThread;
        internal static int LastRandSeed;
        /// <summary>
        /// InitMetaTypeMap creates this on first use, and every GetMetaClass call runs
        /// InitMetaTypeMap first.
        /// </summary>
        internal static Hashtable MetaTypeMap;
        internal static Hashtable MethodMaps;
        internal static _FinalizeHandler OnProcessExit;
        public static int RandSeed;

        // Methods
        static System()
        {
            MonthDays = new ushort[2][] { new ushort[] { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 }, new ushort[] { 31, 29, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 } };
            RandSeed = 0;
            TraditionalClassNames = false;
            ProxySystemSupport = null;
            LastRandSeed = -1;
            InitSystemUnit();
        }

        internal static void InitMetaTypeMap()
        {
            if (MetaTypeMap == null)
            {
                MetaTypeMap = new Hashtable();
            }
        }

        public static TMetaClass GetMetaClass(RuntimeTypeHandle ATypeHandle)
        {
            InitMetaTypeMap();
            Type nestedType;
            TMetaClass obj2 = MetaTypeMap[ATypeHandle] as TMetaClass;
            if (obj2 == null)
            {
                Type type3 = Type.GetTypeFromHandle(ATypeHandle);
                nestedType = type3;
                if (!nestedType.IsSubclassOf(typeof(TMetaClass)))
                {
                    // For a type named TFoo this looks for a nested type named @MetaTFoo, public
                    // or not, and gets null if there is none.
                    nestedType = nestedType.GetNestedType("@Meta" + nestedType.Name, BindingFlags.Public | BindingFlags.NonPublic);
                }
                if (nestedType != null)
                {
                    obj2 = nestedType.GetField("@Instance").GetValue(null) as TMetaClass;
                }
                else
                {
                    Type baseType = type3.BaseType;
                    if (baseType != null)
                    {
                        // Recursion ends at a type with no base, such as Object, which gets a
                        // plain TMetaClass below.
                        TMetaClass class3 = GetMetaClass(baseType.TypeHandle);
                        nestedType = class3.GetType();
                        // IsSubclassOf is false for TMetaClass itself, so when the base has a
                        // plain TMetaClass the derived type gets a plain one too.
                        if (nestedType.IsSubclassOf(typeof(TMetaClass)))
                        {
                            // For B deriving from A with a nested @MetaA, B gets a new instance of
                            // the @MetaA class rebound to B's handle.
                            ConstructorInfo constructor = nestedType.GetConstructor(Type.EmptyTypes);
                            if (constructor != null)
                            {
                                obj2 = constructor.Invoke(null) as TMetaClass;
                                obj2.SetInstanceType(ATypeHandle);
                            }
                        }
                    }
                    if (obj2 == null)
                    {
                        obj2 = new TMetaClass(ATypeHandle);
                    }
                }
                // Add throws on a duplicate key; this point is reached only after the lookup found
                // none.
                MetaTypeMap.Add(ATypeHandle, obj2);
            }
            return obj2;
        }

        /// <summary>
        /// A TMetaClass is returned as itself rather than looked up by its own type.
        /// </summary>
        public static TMetaClass ClassOf(object Obj)
        {
            if (Obj == null)
            {
                return null;
            }
            if (Obj is TMetaClass)
            {
                return (Obj as TMetaClass);
            }
            return GetMetaClass(Type.GetTypeHandle(Obj));
        }

        /// <summary>
        /// Unboxes the first public field reported by GetFields as int, so that field must hold an
        /// int.
        /// </summary>
        internal static int GetMessageID(object Obj)
        {
            FieldInfo info = Obj.GetType().GetFields()[0];
            return (int)info.GetValue(Obj);
        }

        public static int Length([In] string Dest)
        {
            int num = 0;
            if (Dest != null)
            {
                num = Dest?.Length ?? 0;
            }
            return num;
        }

        /// <summary>
        /// Compares UTF-16 code units at 1-based positions and returns -1, 0 or 1. For "ab" against
        /// "abc" the loop exits with num3 = 3, fails 3 &lt;= 2 and passes 3 &lt;= 3, giving -1, so
        /// a prefix sorts first.
        /// </summary>
        public static int StrCmp([In] string L, [In] string R)
        {
            int num6;
            int length = Length(L);
            int num2 = Length(R);
            int num3 = 1;
            while ((num3 <= length) && (num3 <= num2))
            {
                char ch = L[num3 - 1];
                char ch2 = R[num3 - 1];
                if (ch != ch2)
                {
                    if (ch < ch2)
                    {
                        return -1;
                    }
                    return 1;
                }
                num3++;
            }
            if (num3 <= length)
            {
                num6 = 1;
            }
            else if (num3 <= num2)
            {
                num6 = -1;
            }
            else
            {
                num6 = 0;
            }
            return num6;
        }

        /// <summary>
        /// Each call creates a new DefaultConsole and takes the platform default encoding.
        /// </summary>
        public static void InitSystemUnit()
        {
            ConsoleDevice = new DefaultConsole();
            AnsiEncoding = Encoding.Default;
            LMainThread = Thread.CurrentThread;
        }

        // Nested Types
        private class UnitTypes
        {
            // Fields
            private object TObject;
            private Attribute TCustomAttribute;
            private Exception Exception;
            private TClassHelperBase TClassHelperBase;
            private MessageMethodAttribute MessageMethodAttribute;
            private RuntimeRequiredAttribute RuntimeRequiredAttribute;
            private TUnitNameAttribute TUnitNameAttribute;
            private TMethodAttribute TMethodAttribute;
            private TClassHelperAttribute TClassHelperAttribute;
            private IFreeNotify IFreeNotify;
            private MemberInfo TMethodCode;
            private TObjectHelper TObjectHelper;
            private object TInterfacedObject;
            private TAliasTypeBase TAliasTypeBase;
            private TAliasTypeAttribute TAliasTypeAttribute;
            private ushort[] TDayTable;
            private TVCLFreeNotify TVCLFreeNotify;
            private TVCLGetClassName TVCLGetClassName;
            private IProxySystemSupport IProxySystemSupport;
        }
    }
}
