/*
 * Provides runtime support for the rest of the program: a per-type cache that maps type handles to
 * objects of type a, ordinal string helpers that treat null as empty, and process-wide state set
 * up by the static constructor. That constructor fills the month tables, resets the seeds and
 * calls OnMainThreadStart, so first use of any member records the calling thread as the main
 * thread. WinForm's static constructor forces this class's constructor to run before its own
 * InitializeUnit. TypeOf walks up base types recursively, so a base type's entry is built and
 * cached before the derived type's.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace Borland.Delphi
{
	public interface IFreeNotify
	{
		void BeforeFree();
	}

	public interface IProxySystemSupport
	{
		bool GetMethodAddress([TAliasType(typeof(a))] a AClass, [In] string AName, out MemberInfo ACode);
	}

	public delegate void TVCLFreeNotify(object AInstance);

	public delegate string TVCLGetClassName(Type AType, string ASuggestedName);

	public delegate void _FinalizeHandler();
}
namespace Borland.Delphi.Units
{
	public sealed class System
	{
		private sealed class TypeReferences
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

		public static Encoding AnsiEncoding;

		/// <summary>
		/// Row 0 holds month lengths for a common year and row 1 for a leap year, indexed by month
		/// minus one, so MonthDays[1][1] is 29 and MonthDays[0][1] is 28.
		/// </summary>
		public static readonly ushort[][] MonthDays;

		public static int RandSeed;

		public static object MainThreadObject;

		/// <summary>
		/// Each thread gets its own slot, so an exception stored here on one thread is not seen by
		/// another.
		/// </summary>
		[ThreadStatic]
		public static object CurrentException;

		public static TVCLFreeNotify VCLFreeNotify;

		public static TVCLGetClassName VCLGetClassName;

		public static bool TraditionalClassNames;

		public static IProxySystemSupport ProxySystemSupport;

		internal static Thread LMainThread;

		internal static int LastRandSeed;

		/// <summary>
		/// Created lazily by InitMetaTypeMap and keyed by RuntimeTypeHandle; the shown code only
		/// adds entries and never removes them.
		/// </summary>
		internal static Hashtable MetaTypeMap;

		internal static Hashtable MethodMaps;

		internal static _FinalizeHandler OnProcessExit;

		static System()
		{
			MonthDays = new ushort[2][]
			{
				new ushort[12]
				{
					31, 28, 31, 30, 31, 30, 31, 31, 30, 31,
					30, 31
				},
				new ushort[12]
				{
					31, 29, 31, 30, 31, 30, 31, 31, 30, 31,
					30, 31
				}
			};
			RandSeed = 0;
			TraditionalClassNames = false;
			ProxySystemSupport = null;
			LastRandSeed = -1;
			OnMainThreadStart();
		}

		internal static void InitMetaTypeMap()
		{
			if (MetaTypeMap == null)
			{
				MetaTypeMap = new Hashtable();
			}
		}

		public static a TypeOf(RuntimeTypeHandle ATypeHandle)
		{
			InitMetaTypeMap();
			a result = MetaTypeMap[ATypeHandle] as a;
			if (result == null)
			{
				Type realType = Type.GetTypeFromHandle(ATypeHandle);
				Type classType = realType;
				if (!classType.IsSubclassOf(typeof(a)))
				{
					// Nested lookup uses the simple name, so for type Foo it searches Foo for a
					// public or non-public nested type named @MetaFoo.
					classType = classType.GetNestedType("@Meta" + classType.Name, BindingFlags.Public | BindingFlags.NonPublic);
				}
				if (classType != null)
				{
					result = classType.GetField("@Instance").GetValue(null) as a;
				}
				else
				{
					// No own metaclass was found, so the base type's entry is resolved first
					// (recursively) and a fresh instance of that entry's class is retargeted to
					// this handle by SetInstanceType.
					classType = realType.BaseType;
					if (classType != null)
					{
						a baseMeta = TypeOf(classType.TypeHandle);
						classType = baseMeta.GetType();
						if (classType.IsSubclassOf(typeof(a)))
						{
							ConstructorInfo constructor = classType.GetConstructor(Type.EmptyTypes);
							if (constructor != null)
							{
								result = constructor.Invoke(null) as a;
								result.SetInstanceType(ATypeHandle);
							}
						}
					}
					if (result == null)
					{
						// Reached for a type with no base type, or when the base's class has no
						// parameterless constructor.
						result = new a(ATypeHandle);
					}
				}
				MetaTypeMap.Add(ATypeHandle, result);
			}
			return result;
		}

		/// <summary>
		/// An object that already is an a is returned as itself rather than being looked up by its
		/// runtime type.
		/// </summary>
		public static a TypeOf(object Obj)
		{
			if (Obj == null)
			{
				return null;
			}
			if (Obj is a)
			{
				return Obj as a;
			}
			return TypeOf(Type.GetTypeHandle(Obj));
		}

		internal static int GetMessageID(object Obj)
		{
			FieldInfo fieldInfo = Obj.GetType().GetFields()[0];
			// The value is unboxed directly, so the field must hold a boxed int or the cast
			// throws.
			return (int)fieldInfo.GetValue(Obj);
		}

		/// <summary>
		/// A null string counts as length 0.
		/// </summary>
		public static int Length([In] string Dest)
		{
			int result = 0;
			if (Dest != null)
			{
				if (Dest != null)
				{
					return Dest.Length;
				}
				return 0;
			}
			return result;
		}

		/// <summary>
		/// Compares UTF-16 code units one by one and returns only -1, 0 or 1; null equals empty.
		/// For "ab" against "abc", i reaches 3 with lLen 2 and rLen 3, so the result is -1.
		/// </summary>
		public static int CompareStr([In] string L, [In] string R)
		{
			int lLen = Length(L);
			int rLen = Length(R);
			int i = 1;
			while (true)
			{
				if (i <= lLen && i <= rLen)
				{
					char c1 = L[i - 1];
					char c2 = R[i - 1];
					if (c1 != c2)
					{
						if (c1 < c2)
						{
							return -1;
						}
						return 1;
					}
					i = i + 1;
					continue;
				}
				if (i <= lLen)
				{
					return 1;
				}
				if (i <= rLen)
				{
					return -1;
				}
				return 0;
			}
		}

		/// <summary>
		/// Can be called again to re-record the current thread and reset AnsiEncoding and
		/// MainThreadObject.
		/// </summary>
		public static void OnMainThreadStart()
		{
			MainThreadObject = new c();
			AnsiEncoding = Encoding.Default;
			LMainThread = Thread.CurrentThread;
		}
	}

}
namespace WinForm.Units
{
	public sealed class WinForm
	{
		private sealed class UnitTypes
		{
			private TWinForm TWinForm;
		}

		static WinForm()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			InitializeUnit();
		}

		public static void InitializeUnit()
		{
		}
	}

}
