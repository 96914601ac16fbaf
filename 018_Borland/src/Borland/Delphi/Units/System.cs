/*
 * Holds process-wide runtime state: month-length tables, seed fields, the ANSI encoding, the main
 * thread, and a cache that maps runtime type handles to instances of a. The static constructor
 * fills the tables and then calls TSystem_Init, so the first use of the class also sets
 * DummyObject, AnsiEncoding and LMainThread. Meta resolves a type handle in stages and caches the
 * result in MetaTypeMap. CompareString orders strings by ordinal char code and treats null as
 * empty.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Collections;
using System.Text;
using System.Resources;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Microsoft.Win32;

namespace Borland.Delphi.Units
{
	public sealed class System
	{
		private sealed class SystemLocals
		{
			SystemLocals()
			{
			}
			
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
		
		public static global::System.Text.Encoding AnsiEncoding;
		public static readonly ushort[][] MonthDays;
		public static int RandSeed;
		public static object DummyObject;
		[ThreadStatic]
		public static object CurrentException;
		public static TVCLFreeNotify VCLFreeNotify;
		public static TVCLGetClassName VCLGetClassName;
		public static bool TraditionalClassNames;
		public static IProxySystemSupport ProxySystemSupport;
		internal static Thread LMainThread;
		internal static int LastRandSeed;
		internal static global::System.Collections.Hashtable MetaTypeMap;
		internal static global::System.Collections.Hashtable MethodMaps;
		internal static _FinalizeHandler OnProcessExit;
		
		static System()
		{
			// Row 0 is for ordinary years and row 1 for leap years; the rows differ only in
			// February, 28 against 29.
			MonthDays = new ushort[2][]{ new ushort[12]{31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31}, new ushort[12]{31, 29, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31} };
			RandSeed = 0;
			TraditionalClassNames = false;
			ProxySystemSupport = null;
			LastRandSeed = - 1;
			TSystem_Init();
		}
		
		internal static void InitMetaTypeMap()
		{
			// The map is created on first use by Meta, so callers need no separate initialization
			// step.
			if ((MetaTypeMap == null))
			{
				MetaTypeMap = new global::System.Collections.Hashtable();
			}
		}
		
		public static a Meta(RuntimeTypeHandle ATypeHandle)
		{
			Type T;
			a I;
			
			InitMetaTypeMap();
			// A handle that was resolved before returns the cached instance; on a miss the as-cast
			// yields null.
			I = MetaTypeMap[ATypeHandle] as a;
			if ((I == null))
			{
				Type R = Type.GetTypeFromHandle(ATypeHandle);
				T = R;
				// A type that already derives from a is used as it is; otherwise its nested public
				// or non-public type named "@Meta" plus the type name is looked up, so a type Foo
				// is searched for "@MetaFoo".
				if ((!T.IsSubclassOf(typeof(a))))
				{
					T = T.GetNestedType(("@Meta" + T.Name), (BindingFlags.Public | BindingFlags.NonPublic));
				}
				if ((T != null))
				{
					// The instance comes from the static field "@Instance" of the type that was
					// found.
					I = T.GetField("@Instance").GetValue(null) as a;
				}
				else
				{
					// With no such nested type, the base type is resolved recursively, and a new
					// object of the same class as the base's result is built with its
					// parameterless constructor and then retargeted to this handle.
					T = R.BaseType;
					if ((T != null))
					{
						a B = Meta(T.TypeHandle);
						T = B.GetType();
						if (T.IsSubclassOf(typeof(a)))
						{
							ConstructorInfo C = T.GetConstructor(Type.EmptyTypes);
							if ((C != null))
							{
								I = C.Invoke(null) as a;
								I.SetInstanceType(ATypeHandle);
							}
						}
					}
					if ((I == null))
					{
						// This is the fallback when there is no base type or the base result's
						// class has no parameterless constructor.
						I = new a(ATypeHandle);
					}
				}
				// The entry is cached so later calls return the same instance; Hashtable.Add
				// throws if the key is already present.
				MetaTypeMap.Add(ATypeHandle, I);
			}
			return I;
		}
		
		public static a Meta(object Obj)
		{
			a Result;
			
			// Null maps to null, an instance of a is returned as itself, and any other object is
			// resolved through its runtime type handle.
			if ((Obj == null))
			{
				Result = null;
			}
			else if ((Obj is a))
			{
				Result = Obj as a;
			}
			else
			{
				Result = Meta(Type.GetTypeHandle( Obj ));
			}
			
			return Result;
		}
		
		internal static int GetMessageID(Object Obj)
		{
			FieldInfo w;
			
			// Reads the first public field that GetFields reports and unboxes it as int; the cast
			// throws unless the field holds a boxed int.
			w = Obj.GetType().GetFields()[0];
			return (int) w.GetValue(Obj);
		}
		
		/// <summary>
		/// Null counts as length 0, which makes CompareString treat null and "" as equal.
		/// </summary>
		public static int Length_String([In] string Dest)
		{
			int Result;
			
			Result = 0;
			if ((Dest != null))
			{
				Result = Dest.Length;
			}
			return Result;
		}
		
		public static int CompareString([In] string L, [In] string R)
		{
			int Result;
			char l;
			char r;
			int i;
			int lLen;
			int rLen;
			
			lLen = Length_String(L);
			rLen = Length_String(R);
			// The index is 1-based, hence the -1 when reading chars.
			i = 1;
			// The loop stops at the first differing char and returns -1 or 1 by ordinal code;
			// "abc" against "abd" returns -1 at i=3.
			for(;((i) <= (lLen)) && ((i) <= (rLen));i++)
			{
				l = (L[ (i) - 1 ]);
				r = (R[ (i) - 1 ]);
				if ((l != r))
				{
					if ((l < r))
					{
						return - 1;
					}
					return 1;
				}
			}
			// After a shared prefix the longer string sorts after the shorter one: for "ab"
			// against "a", i ends at 2, which is <= lLen=2, so the result is 1.
			if ((i <= lLen))
			{
				Result = 1;
			}
			else if ((i <= rLen))
			{
				Result = - 1;
			}
			else
			{
				Result = 0;
			}
			return Result;
		}
		
		public static void TSystem_Init()
		{
			DummyObject = new c();
			AnsiEncoding = Encoding.Default;
			// Runs from the static constructor, so this records the thread that first touched the
			// class.
			LMainThread = Thread.CurrentThread;
		}
	}
}
