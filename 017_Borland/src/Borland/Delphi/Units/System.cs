/*
 * Holds shared runtime globals, which a static constructor seeds, and resolves one a object per
 * runtime type handle, caching it lazily in MetaTypeMap. MetaType walks up the base-type chain
 * when a type has no meta class of its own. CompareStr orders strings by char code and counts null
 * as empty.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
namespace Borland.Delphi.Units
{
	public sealed class System 
	{
		public static Encoding AnsiEncoding;
		/// <summary>
		/// Row 0 gives the month lengths of a common year and row 1 those of a leap year, with 29
		/// days in February.
		/// </summary>
		public static readonly ushort[][] MonthDays;
		public static int RandSeed;
		public static object DefaultInstance;
		/// <summary>
		/// Each thread keeps its own value, so ExceptObject returns only what was recorded on the
		/// calling thread.
		/// </summary>
		[ThreadStatic]
		public static object CurrentExceptObject;
		public static TVCLFreeNotify VCLFreeNotify;
		public static TVCLGetClassName VCLGetClassName;
		public static bool TraditionalClassNames;
		public static IProxySystemSupport ProxySystemSupport;
		internal static Thread LMainThread;
		internal static int LastRandSeed;
		internal static Hashtable MetaTypeMap;
		internal static Hashtable MethodMaps;
		internal static _FinalizeHandler OnProcessExit;
		static System()
		{
			MonthDays = new ushort[2][] { new ushort[12]{31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31}, new ushort[12]{31, 29, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31} };
			RandSeed = 0;
			TraditionalClassNames = false;
			ProxySystemSupport = null;
			LastRandSeed = -1;
			// Because this runs inside the static constructor, LMainThread becomes whichever
			// thread first touches this class.
			InitializeUnit();
		}
		public static object ExceptObject()
		{
			return CurrentExceptObject;
		}

		internal static void InitMetaTypeMap()
		{
			if (MetaTypeMap == null) 
			{
				MetaTypeMap = new Hashtable();
			}
		}
		public static a MetaType(RuntimeTypeHandle ATypeHandle)
		{
			Type MetaClass = null;
			Type InstanceClass = null;
			a Meta = null;
			ConstructorInfo MetaCtor = null;
			InitMetaTypeMap();
			Meta = MetaTypeMap[ATypeHandle] as a;
			// On a cache miss the type itself is used if it already derives from a; otherwise a
			// nested type named "@Meta" plus its name is used. Either one supplies its static
			// "@Instance" field. If neither exists, the base type's meta object is resolved
			// recursively and, when its class has a parameterless constructor, a fresh copy is
			// pointed at this handle. A type with no base, or no such constructor, gets new
			// a(handle).
			if (Meta == null) 
			{
				InstanceClass = Type.GetTypeFromHandle(ATypeHandle);
				MetaClass = InstanceClass;
				if (MetaClass.IsSubclassOf(typeof(a)) == false) 
				{
					MetaClass = MetaClass.GetNestedType("@Meta" + MetaClass.Name, BindingFlags.Public | BindingFlags.NonPublic);
				}
				if (MetaClass != null) 
				{
					Meta = MetaClass.GetField("@Instance").GetValue(null) as a;
				}
				else 
				{
					MetaClass = InstanceClass.BaseType;
					if (MetaClass != null) 
					{
						Meta = Borland.Delphi.Units.System.MetaType(MetaClass.TypeHandle);
						MetaClass = Meta.GetType();
						if (MetaClass.IsSubclassOf(typeof(a))) 
						{
							MetaCtor = MetaClass.GetConstructor(Type.EmptyTypes);
							if (MetaCtor != null) 
							{
								Meta = MetaCtor.Invoke(null) as a;
								Meta.SetInstanceType(ATypeHandle);
							}
						}
					}
					if (Meta == null) 
					{
						Meta = new a(ATypeHandle);
					}
				}
				MetaTypeMap.Add(ATypeHandle, Meta);
			}
			return Meta;
		}
		public static a MetaType(object Obj)
		{
			a MetaType = null;
			if (Obj == null) 
			{
				MetaType = null;
			}
			else if (Obj is a)
			{
				MetaType = Obj as a;
			}
			else 
			{
				MetaType = Borland.Delphi.Units.System.MetaType(Obj.GetType().TypeHandle);
			}
			return MetaType;
		}
		internal static int GetMessageID(object Obj)
		{
			// Reads the first public field reported for the object's runtime type and unboxes it
			// as an int.
			return (int)(Obj.GetType().GetFields()[0].GetValue(Obj));
		}
		public static int Length([In] string Dest)
		{
			int ALength = 0;
			if (Dest != null) 
			{
				ALength = Dest != null?Dest.Length:0;
			}
			return ALength;
		}
		public static int CompareStr([In] string L, [In] string R)
		{
			int I = 0;
			char LChar = '\x0'; char RChar = '\x0';
			int LLen = 0;
			int RLen = 0;
			int CompareStr = 0;
			LLen = Length(L);
			RLen = Length(R);
			I = 1;
			// Compares char codes position by position. For "ab" against "abc" the loop ends with
			// I = 3, which is past LLen 2 but within RLen 3, so the result is -1.
			while (I <= LLen && I <= RLen) 
			{
				LChar = L[I - 1];
				RChar = R[I - 1];
				if (LChar != RChar) 
				{
					if (LChar < RChar) 
					{
						CompareStr = -1;
					}
					else 
					{
						CompareStr = 1;
					}
					return CompareStr;
				}
				++I;
			}
			
			if (I <= LLen) 
			{
				CompareStr = 1;
			}
			else if (I <= RLen) 
			{
				CompareStr = -1;
			}
			else 
			{
				CompareStr = 0;
			}
			return CompareStr;
		}
		public static void InitializeUnit()
		{
			DefaultInstance = new c();
			AnsiEncoding = Encoding.Default;
			LMainThread = Thread.CurrentThread;
		}
	}
}
