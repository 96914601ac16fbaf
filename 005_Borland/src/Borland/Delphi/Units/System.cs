/*
 * Runtime support unit. Its static constructor builds the month-length table, sets the class-name
 * and proxy defaults, and then calls Initialize. Initialize creates the default helper, takes the
 * system default encoding and records the current thread. GetMetaOf and GetMetaFromHandle map
 * objects and type handles to Borland.Delphi.a objects. Results are cached in MetaTypeMap, which
 * is created on first use, so each type handle resolves once and later calls return the same
 * object. CompareStrings does an ordinal, length-aware comparison that treats null as an empty
 * string.
 */
namespace Borland.Delphi.Units
{
	using global::System;
	using global::System.IO;
	using global::System.Text;
	using global::System.Globalization;
	using global::System.Threading;
	using global::System.Reflection;
	using global::System.Collections;
	using global::System.Runtime;
	using global::System.Windows.Forms;
	using global::System.Runtime.InteropServices;
	using global::Borland.Delphi;
	using global::System.Security;
	
	public sealed partial class System
	{
		public static global::System.Text.Encoding AnsiEncoding;
		/// <summary>
		/// Row 0 holds the month lengths for ordinary years and row 1 for leap years, indexed from
		/// January at 0; for example, MonthDays[1][1] is 29.
		/// </summary>
		public static readonly ushort[][] MonthDays;
		
		private sealed class TypeReferences
		{
			private object TObject;
			private global::System.Attribute TCustomAttribute;
			private global::System.Exception Exception;
			private TClassHelperBase TClassHelperBase;
			private MessageMethodAttribute MessageMethodAttribute;
			private RuntimeRequiredAttribute RuntimeRequiredAttribute;
			private TUnitNameAttribute TUnitNameAttribute;
			private TMethodAttribute TMethodAttribute;
			private TClassHelperAttribute TClassHelperAttribute;
			private IFreeNotify IFreeNotify;
			private global::System.Reflection.MemberInfo TMethodCode;
			private TObjectHelper TObjectHelper;
			private object TInterfacedObject;
			private TAliasTypeBase TAliasTypeBase;
			private TAliasTypeAttribute TAliasTypeAttribute;
			private ushort[] TDayTable;
			private TVCLFreeNotify TVCLFreeNotify;
			private TVCLGetClassName TVCLGetClassName;
			private IProxySystemSupport IProxySystemSupport;
		}
		
		public static object DefaultHelper;
		/// <summary>
		/// Each thread has its own value, so a handler that sets this while it runs cannot
		/// overwrite the value another thread sees.
		/// </summary>
		[ThreadStatic()]
		public static object CurrentException;
		public static TVCLFreeNotify VCLFreeNotify;
		public static TVCLGetClassName VCLGetClassName;
		public static bool TraditionalClassNames;
		public static IProxySystemSupport ProxySystemSupport;
		
		/// <summary>
		/// Creates the cache only when none exists, so entries added by earlier lookups are kept.
		/// </summary>
		internal static void InitMetaTypeMap() {
			if (Borland.Delphi.Units.System.MetaTypeMap == null) {
				Borland.Delphi.Units.System.MetaTypeMap = new global::System.Collections.Hashtable();
			}
		}
		
		public static Borland.Delphi.a GetMetaFromHandle(global::System.RuntimeTypeHandle ATypeHandle) {
			Borland.Delphi.Units.System.InitMetaTypeMap();
			global::System.Type type;
			Borland.Delphi.a result = Borland.Delphi.Units.System.MetaTypeMap[ATypeHandle] as Borland.Delphi.a;
			if (result == null) {
				type = global::System.Type.GetTypeFromHandle(ATypeHandle);
				global::System.Type t = type;
				if (!t.IsSubclassOf(typeof(Borland.Delphi.a))) {
					t = t.GetNestedType("@Meta" + t.Name, BindingFlags.Public | BindingFlags.NonPublic);
				}

				if (t != null) {
					FieldInfo instanceField = t.GetField("@Instance");
					result = instanceField.GetValue(null) as Borland.Delphi.a;
				}
				else {
					type = type.BaseType;
					if (type != null) {
						// The recursion stops at System.Object, whose BaseType is null. Each base
						// type is cached before the derived type is added.
						Borland.Delphi.a ametatype = Borland.Delphi.Units.System.GetMetaFromHandle(type.TypeHandle);
						t = ametatype.GetType();
						if (t.IsSubclassOf(typeof(Borland.Delphi.a))) {
							ConstructorInfo constructor = t.GetConstructor(global::System.Type.EmptyTypes);
							if (constructor != null) {
								result = constructor.Invoke(null) as Borland.Delphi.a;
								result.SetInstanceType(ATypeHandle);
							}
						}
					}

					if (result == null) {
						result = new Borland.Delphi.a(ATypeHandle);
					}
				}

				// Hashtable indexing returns null for a missing key, so reaching here means the
				// handle is not yet stored and Add will not meet a duplicate.
				Borland.Delphi.Units.System.MetaTypeMap.Add(ATypeHandle, result);
			}

			return result;
		}
		
		/// <summary>
		/// Null gives null, and an object that is already a Borland.Delphi.a is returned as itself
		/// instead of its own type's entry.
		/// </summary>
		public static Borland.Delphi.a GetMetaOf(object Obj) {
			Borland.Delphi.a result;
			if (Obj == null) {
				result = null;
			}
			else {
				if (Obj is Borland.Delphi.a) {
					result = Obj as Borland.Delphi.a;
				}
				else {
					result = Borland.Delphi.Units.System.GetMetaFromHandle(global::System.Type.GetTypeHandle(Obj));
				}
			}

			return result;
		}
		
		/// <summary>
		/// Unboxes the first public field reported by GetFields as an int. An object with no public
		/// fields, or whose first field is not an int, makes the call throw.
		/// </summary>
		internal static int GetMessageID(object Obj) {
			FieldInfo[] fields = Obj.GetType().GetFields();
			return (int)fields[0].GetValue(Obj);
		}
		
		/// <summary>
		/// Null counts as length 0, which lets callers treat null and "" alike.
		/// </summary>
		public static int StringLength([In()] string Dest) {
			int result = 0;
			if (Dest != null) {
				result = Dest.Length;
			}

			return result;
		}
		
		/// <summary>
		/// Compares character codes with a 1-based index up to the shorter length, and the first
		/// difference decides the result. If no difference is found, the longer string is greater.
		/// For example, "ab" against "abc" leaves i at 3, which exceeds Len1 but not Len2, so the
		/// result is -1. null against "" gives 0.
		/// </summary>
		public static int CompareStrings([In()] string L, [In()] string R) {
			int result;
			char l;
			char r;
			int Len1 = Borland.Delphi.Units.System.StringLength(L);
			int i = 1;
			int Len2 = Borland.Delphi.Units.System.StringLength(R);
			while (i <= Len1 && i <= Len2) {
				l = L[i - 1];
				r = R[i - 1];
				if (l != r) {
					if (l < r) {
						result = -1;
					}
					else {
						result = 1;
					}

					return result;
				}

				i++;
			}

			if (i <= Len1) {
				result = 1;
			}
			else if (i <= Len2) {
				result = -1;
			}
			else {
				result = 0;
			}

			return result;
		}
		
		/// <summary>
		/// Runs from the static constructor, so LMainThread is whichever thread first touched this
		/// class.
		/// </summary>
		public static void Initialize() {
			Borland.Delphi.Units.System.DefaultHelper = new Borland.Delphi.c();
			Borland.Delphi.Units.System.AnsiEncoding = global::System.Text.Encoding.Default;
			Borland.Delphi.Units.System.LMainThread = global::System.Threading.Thread.CurrentThread;
		}
		
		public static int RandSeed = 0;
		
		internal static global::System.Threading.Thread LMainThread;
		
		internal static int LastRandSeed = -1;
		
		internal static global::System.Collections.Hashtable MetaTypeMap;
		
		internal static global::System.Collections.Hashtable MethodMaps;
		
		internal static _FinalizeHandler OnProcessExit;
		
		/// <summary>
		/// The table is filled before Initialize runs, so it is ready when initialization finishes.
		/// </summary>
		static System() {
			ushort[][] table;
			ushort[] days;
			table = new ushort[2][];
			days = new ushort[12];
			days[0] = 31;
			days[1] = 28;
			days[2] = 31;
			days[3] = 30;
			days[4] = 31;
			days[5] = 30;
			days[6] = 31;
			days[7] = 31;
			days[8] = 30;
			days[9] = 31;
			days[10] = 30;
			days[11] = 31;
			table[0] = days;
			days = new ushort[12];
			days[0] = 31;
			days[1] = 29;
			days[2] = 31;
			days[3] = 30;
			days[4] = 31;
			days[5] = 30;
			days[6] = 31;
			days[7] = 31;
			days[8] = 30;
			days[9] = 31;
			days[10] = 30;
			days[11] = 31;
			table[1] = days;
			Borland.Delphi.Units.System.MonthDays = table;
			Borland.Delphi.Units.System.TraditionalClassNames = false;
			Borland.Delphi.Units.System.ProxySystemSupport = null;
			Borland.Delphi.Units.System.Initialize();
		}
	}
}
