/*
 * Static runtime support shared by the other units. The class constructor fills the month-length
 * tables, sets the starting seed values and then calls _Init, which creates FInstance, picks the
 * ANSI encoding and records the main thread. GetMetaClass maps a runtime type handle to a cached
 * instance of type a. It finds that instance through a nested "@Meta" type's "@Instance" field, or
 * builds one from the base type's entry, and stores every result in MetaTypeMap. Length and
 * StrComp are string helpers that treat null as an empty string and compare ordinally.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace Borland.Delphi.Units
{
	public sealed class System
	{
        /// <summary>
        /// _Init runs from the class constructor, so this holds whichever thread first touched the
        /// class.
        /// </summary>
        internal static Thread LMainThread;

        public static int RandSeed;
        internal static int LastRandSeed;

        public static object FInstance;


        /// <summary>
        /// Cache from RuntimeTypeHandle to the object GetMetaClass produced for it; InitMetaTypeMap
        /// creates it lazily, and nothing here removes entries.
        /// </summary>
        internal static Hashtable MetaTypeMap;
        internal static Hashtable MethodMaps;
        internal static _FinalizeHandler OnProcessExit;

        /// <summary>
        /// ThreadStatic gives each thread its own copy, starting null.
        /// </summary>
        [ThreadStatic]
        public static object UnhandledException;
        // 
        // Public fields
        // 
        public static Encoding AnsiEncoding;

        /// <summary>
        /// Row 0 holds month lengths for a common year and row 1 for a leap year (February 29);
        /// January is index 0.
        /// </summary>
        public static readonly ushort[][] MonthDays;
        public static TVCLFreeNotify VCLFreeNotify;
        public static TVCLGetClassName VCLGetClassName;
        public static bool TraditionalClassNames;
        public static IProxySystemSupport ProxySystemSupport;

        static System()
        {
            MonthDays = new ushort[][]
            {
                new ushort[] {31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31},
                new ushort[] {31, 29, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31}
            };
            RandSeed = 0;
            TraditionalClassNames = false;
            ProxySystemSupport = null;
            LastRandSeed = -1;
            _Init();
        }

        internal static void InitMetaTypeMap()
        {
            if (MetaTypeMap == null)
            {
                MetaTypeMap = new Hashtable();
            }
        }

        // 
        // Public methods
        // 
        public static a GetMetaClass(RuntimeTypeHandle ATypeHandle)
        {
            // Creates the cache lazily so every lookup path can index it.
            InitMetaTypeMap();
            
            Type MetaType;
            // On a cache hit this returns at once; `as` yields null for a missing key.
            a FMetaClass = MetaTypeMap[ATypeHandle] as a;
            if (FMetaClass == null)
            {
                Type NonMetaType = Type.GetTypeFromHandle(ATypeHandle);
                MetaType = NonMetaType;
                // A type already derived from a is its own source. Any other type is searched for
                // a nested type named @Meta plus its name, public or not.
                if (!MetaType.IsSubclassOf(typeof(a)))
                {
                    MetaType = MetaType.GetNestedType(String.Concat("@Meta", MetaType.Name), BindingFlags.NonPublic | BindingFlags.Public);
                }

                if (MetaType != null)
                {
                    // Takes the value of the static field named @Instance on the type found above.
                    FMetaClass = MetaType.GetField("@Instance").GetValue(null) as a;
                }
                else
                {
                    // With no nested meta type, the entry is derived from the base type's entry by
                    // recursing up the hierarchy, which also caches each base. Example: class B :
                    // A with no @MetaB gets a new instance of A's meta type, pointed at B's handle
                    // by SetInstanceType.
                    MetaType = NonMetaType.BaseType;
                    if (MetaType != null)
                    {
                        a FBaseMetaClass = GetMetaClass(MetaType.TypeHandle);
                        MetaType = FBaseMetaClass.GetType();
                        if (MetaType.IsSubclassOf(typeof(a)))
                        {
                            ConstructorInfo C = MetaType.GetConstructor(Type.EmptyTypes);
                            if (C != null)
                            {
                                FMetaClass = C.Invoke(null) as a;
                                FMetaClass.SetInstanceType(ATypeHandle);
                            }
                        }
                    }

                    // Reached when there is no base type, as for System.Object, or when the base's
                    // meta type has no public parameterless constructor.
                    if (FMetaClass == null)
                    {
                        FMetaClass = new a(ATypeHandle);
                    }
                }
                // Fallback results are cached too, so later calls for this handle take the fast
                // path.
                MetaTypeMap.Add(ATypeHandle, FMetaClass);
            }
            return FMetaClass;
        }
        public static a GetMetaClass(object Obj)
        {
            a Result;
            if (Obj == null)
            {
                Result = null;
            }
            else
            {
                // An object that is itself an a is returned unchanged; any other object is
                // resolved through its runtime type handle.
                Result = Obj is a ? Obj as a : GetMetaClass(Type.GetTypeHandle(Obj));
            }
            return Result;
        }
        internal static int GetMessageID(object Obj)
        {
            // Takes the first public field that GetFields reports and unboxes it as int. An object
            // with no public fields makes Fields[0] throw, and a non-int value makes the cast
            // throw.
            FieldInfo[] Fields = Obj.GetType().GetFields();
            FieldInfo  F = Fields[0];
            return (int)F.GetValue(Obj);
        }
        public static int Length([In] String Dest)
        {
            int Result = 0;
            // null counts as length 0, so callers need no null check.
            if (Dest != null)
            {
                Result = Dest.Length;
            }
            return Result;
        }
        public static int StrComp([In] String L, [In] String R)
        {
            int Result;
            int LLength = Length(L);
            int RLen = Length(R);
            int i = 1;

            // Walks both strings with a 1-based index while both still have characters; the first
            // differing char decides by its UTF-16 code value.
            while (i <= LLength && i <= RLen)
            {
                char C1 = L[i - 1];
                char C2 = R[i - 1];
                if (C1 != C2)
                {
                    if (C1 < C2)
                    {
                        Result = -1;
                    }
                    else
                    {
                        Result = 1;
                    }
                    return Result;
                }
                i++;
            }

            // When all shared chars match, the longer string is greater. Example: L = "ab", R =
            // "abc" leaves the loop with i = 3; 3 > 2 but 3 <= 3, so the result is -1. null and ""
            // both have length 0 and give 0.
            if (i <= LLength)
            {
                Result = 1;
            }
            else
            {
                if (i <= RLen)
                {
                    Result = -1;
                }
                else
                {
                    Result = 0;
                }
            }
            return Result;
        }
        // 
        // Initialize Methods
        // 
        public static void _Init()
        {
            FInstance = new c();
            // Encoding.Default is the system's active ANSI code page on .NET Framework.
            AnsiEncoding = Encoding.Default;
            LMainThread = Thread.CurrentThread;
        }
        private class _FinalizeHelper
        {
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
} // Borland.Delphi.Units
