/*
 * Opens a window that draws four stacked, spinning tetrahedra with Direct3D, and holds the runtime
 * support classes whose static constructors run before the form does. InicjujGrafike creates the
 * device and fills the vertex buffer, and Rysuj draws nothing until that device exists. Each Rysuj
 * call clears the target, sets a time-based world matrix and one directional light, then draws the
 * 48 vertices written by WypelnijBuforWierzch. The form's static constructor starts a chain: the
 * unit class, then the runtime System class, which fills its tables and calls InitializeUnit.
 * System also caches one object per type handle in MetaTypeMap and compares strings ordinally.
 */
using System;
using Borland.Delphi.Units;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace WinForm
{
	[Borland.Delphi.TUnitName("WinForm")]
	public class TWinForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Per-class object for TWinForm. Its static constructor creates the shared Instance first,
		/// then forces TWinForm's static constructor, so the initialization chain has run before
		/// any form exists.
		/// </summary>
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public class MetaTWinForm : Borland.Delphi.a
		{
			public static MetaTWinForm Instance;
			public MetaTWinForm()
			{
				// Binds this object to TWinForm through its runtime type handle, held in a field
				// inherited from the base class.
				FInstanceTypeHandle = typeof (TWinForm).TypeHandle;
			}
			static MetaTWinForm()
			{
				Instance = new MetaTWinForm();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (TWinForm).TypeHandle);
			}
			public virtual object CreateInstance()
			{
				return new TWinForm();
			}
		}
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container Components;
		/// <summary>
		/// Stays null until InicjujGrafike succeeds; Rysuj tests this field before touching the
		/// device.
		/// </summary>
		internal	Microsoft.DirectX.Direct3D.Device urzadzenie;
		internal	Microsoft.DirectX.Direct3D.VertexBuffer	 wierzcholki;
		private void InitializeComponent()
		{
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(592, 566);
			this.Name = "TWinForm";
			this.Text = "DirectX.NET Przykład 9";
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool Disposing)
		{
			// The buffer is released before the device it was created on. Each step is skipped
			// when its field is null, as after a failed InicjujGrafike.
			if (Disposing && Components != null)
				Components.Dispose();
			if (Disposing && wierzcholki != null)
				wierzcholki.Dispose();
			if (Disposing && urzadzenie != null)
				urzadzenie.Dispose();
			base.Dispose(Disposing);
		}
		public TWinForm()
		{
			//
			// Required for Windows Form Designer support.
			//
			InitializeComponent();
		}
		/// <summary>
		/// Forces the unit class's static constructor, which in turn initializes the runtime System
		/// class before this form is used.
		/// </summary>
		static TWinForm()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (WinForm.Units.WinForm).TypeHandle);
		}
		/// <summary>
		/// Returns true once both the device and the vertex buffer exist; a DirectXException from
		/// either step yields false instead of propagating.
		/// </summary>
		public bool InicjujGrafike()
		{
			bool Result;
			try
			{
				PresentParameters Parametry;
				Parametry = new PresentParameters();
				Parametry.Windowed = true;
				Parametry.SwapEffect = SwapEffect.Discard;
				// The 16-bit depth buffer lets the four overlapping tetrahedra hide each other;
				// Rysuj resets it to 1 every frame.
				Parametry.EnableAutoDepthStencil = true;
				Parametry.AutoDepthStencilFormat = DepthFormat.D16;
				// Uses adapter 0 as a hardware device, does vertex processing in software, and
				// renders into this form's window handle.
				this.urzadzenie = new Microsoft.DirectX.Direct3D.Device(0, DeviceType.Hardware, this.Handle, Microsoft.DirectX.Direct3D.CreateFlags.SoftwareVertexProcessing, new Microsoft.DirectX.Direct3D.PresentParameters[] { Parametry });
				this.wierzcholki = this.UtworzBuforWierzch(ref this.urzadzenie);
				Result = true;
			}
			catch (Microsoft.DirectX.DirectXException E)
			{
				// The exception sits in the per-thread ExceptObject only while the handler runs
				// and is then cleared, so the caller learns nothing beyond false.
				Borland.Delphi.Units.System.ExceptObject = E;
				Result = false;
				Borland.Delphi.Units.System.ExceptObject = null;
			}
			return Result;
		}
		public void Rysuj()
		{
			if (this.urzadzenie != null)
			{
				// Clears the colour to white, depth to 1 (the far plane) and stencil to 0.
				this.urzadzenie.Clear(ClearFlags.Target | ClearFlags.ZBuffer, System.Drawing.Color.White, 1, 0);
				this.urzadzenie.BeginScene();
				this.UstawMacierze();
				this.UstawSwiatla();
				this.urzadzenie.SetStreamSource(0, this.wierzcholki, 0);
				// Sixteen triangles in a triangle list use all 48 vertices: 4 layers × 4 faces × 3
				// vertices.
				this.urzadzenie.DrawPrimitives(PrimitiveType.TriangleList, 0, 16);
				this.urzadzenie.EndScene();
				this.urzadzenie.Present();
			}
		}
		internal	Microsoft.DirectX.Direct3D.VertexBuffer UtworzBuforWierzch(ref Microsoft.DirectX.Direct3D.Device urzadzenie)
		{
			// The device's fixed-function vertex format must match the buffer's layout of
			// position, normal and diffuse colour.
			urzadzenie.VertexFormat = (Microsoft.DirectX.Direct3D.VertexFormats.PositionNormal | Microsoft.DirectX.Direct3D.VertexFormats.Diffuse);
			Microsoft.DirectX.Direct3D.VertexBuffer bufor;
			// A buffer in the default pool comes back empty when the device resets (a resize); its
			// Created event fills it again.
			bufor = new Microsoft.DirectX.Direct3D.VertexBuffer(typeof (Microsoft.DirectX.Direct3D.CustomVertex.PositionNormalColored), 48, urzadzenie, (Microsoft.DirectX.Direct3D.Usage.WriteOnly), (Microsoft.DirectX.Direct3D.VertexFormats.PositionNormal | Microsoft.DirectX.Direct3D.VertexFormats.Diffuse), (Microsoft.DirectX.Direct3D.Pool.Default));
			this.WypelnijBuforWierzch(ref bufor);
			// The anonymous method captures the local bufor, so each Created event refills the
			// same buffer object that was returned.
			bufor.Created += delegate { this.WypelnijBuforWierzch(ref bufor); };
			return bufor;
		}
		/// <summary>
		/// Builds one regular tetrahedron, computes one unit normal per face, then writes four
		/// copies of it spaced 0.5 apart along Z into the locked buffer.
		/// </summary>
		internal void WypelnijBuforWierzch(ref Microsoft.DirectX.Direct3D.VertexBuffer bufor)
		{
			int i;
			Microsoft.DirectX.Vector3[] Wierzcholek;
			Microsoft.DirectX.Direct3D.CustomVertex.PositionNormalColored[] Pierwszy = new Microsoft.DirectX.Direct3D.CustomVertex.PositionNormalColored[48];
			Wierzcholek = new Microsoft.DirectX.Vector3[4];
			Microsoft.DirectX.Vector3[] Normalna;
			Normalna = new Microsoft.DirectX.Vector3[4];
			Microsoft.DirectX.GraphicsStream Dane;
			int Licz;
			int Warstwa;
			int[] Kolory = new int[4];
			// An offset and size of 0 lock the whole buffer; it stays locked until the Unlock at
			// the end.
			Dane = bufor.Lock(0, 0, LockFlags.None);
			// The corners form a regular tetrahedron of edge 1 centred on the origin. For example,
			// corners 0 and 1 differ by √3/2 in X and 0.5 in Y, giving √(3/4 + 1/4) = 1, and the Z
			// values average to 0.
			Wierzcholek[0].X = (float)(global::System.Math.Sqrt(3) / 3);
			Wierzcholek[0].Y = 0;
			Wierzcholek[0].Z = (float)(-global::System.Math.Sqrt(6) / 12);
			Wierzcholek[1].X = (float)(-global::System.Math.Sqrt(3) / 6);
			Wierzcholek[1].Y = 0.5f;
			Wierzcholek[1].Z = (float)(-global::System.Math.Sqrt(6) / 12);
			Wierzcholek[2].X = (float)(-global::System.Math.Sqrt(3) / 6);
			Wierzcholek[2].Y = -0.5f;
			Wierzcholek[2].Z = (float)(-global::System.Math.Sqrt(6) / 12);
			Wierzcholek[3].X = 0;
			Wierzcholek[3].Y = 0;
			Wierzcholek[3].Z = (float)(global::System.Math.Sqrt(6) / 4);
			// Each face normal is the cross product of two edges of that face, taken in the same
			// corner order the face's triangle uses below.
			Normalna[0] = Vector3.Cross(Wierzcholek[2] - Wierzcholek[0], Wierzcholek[1] - Wierzcholek[2]);
			Normalna[1] = Vector3.Cross(Wierzcholek[2] - Wierzcholek[1], Wierzcholek[3] - Wierzcholek[2]);
			Normalna[2] = Vector3.Cross(Wierzcholek[2] - Wierzcholek[3], Wierzcholek[0] - Wierzcholek[2]);
			Normalna[3] = Vector3.Cross(Wierzcholek[0] - Wierzcholek[3], Wierzcholek[1] - Wierzcholek[3]);
			i = 0;
			do
			{
				Normalna[i].Normalize();
				i = (i + 1);
			}			
			while ((i != 4));
			// Colours belong to corners rather than faces: corner k always gets Kolory[k], so each
			// face blends three corner colours.
			Kolory[0] = System.Drawing.Color.Red.ToArgb();
			Kolory[1] = System.Drawing.Color.Green.ToArgb();
			Kolory[2] = System.Drawing.Color.Blue.ToArgb();
			Kolory[3] = System.Drawing.Color.Yellow.ToArgb();
			i = 0;
			do
			{
				// Moves the first copy to Z offset -1. After the loop below the copies sit at -1,
				// -0.5, 0 and 0.5.
				Wierzcholek[i].Z = (float)(Wierzcholek[i].Z - 1d);
				i = (i + 1);
			}			
			while ((i != 4));
			Licz = 0;
			Warstwa = 4;
			do
			{
				// Each pass writes 12 vertices (4 faces × 3) starting at Licz; the four passes
				// fill indices 0–47, exactly the buffer's 48 slots.
				Pierwszy[0 + Licz] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionNormalColored(Wierzcholek[0], Normalna[0], Kolory[0]);
				Pierwszy[1 + Licz] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionNormalColored(Wierzcholek[2], Normalna[0], Kolory[2]);
				Pierwszy[2 + Licz] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionNormalColored(Wierzcholek[1], Normalna[0], Kolory[1]);
				Pierwszy[3 + Licz] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionNormalColored(Wierzcholek[1], Normalna[1], Kolory[1]);
				Pierwszy[4 + Licz] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionNormalColored(Wierzcholek[2], Normalna[1], Kolory[2]);
				Pierwszy[5 + Licz] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionNormalColored(Wierzcholek[3], Normalna[1], Kolory[3]);
				Pierwszy[6 + Licz] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionNormalColored(Wierzcholek[3], Normalna[2], Kolory[3]);
				Pierwszy[7 + Licz] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionNormalColored(Wierzcholek[2], Normalna[2], Kolory[2]);
				Pierwszy[8 + Licz] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionNormalColored(Wierzcholek[0], Normalna[2], Kolory[0]);
				Pierwszy[9 + Licz] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionNormalColored(Wierzcholek[3], Normalna[3], Kolory[3]);
				Pierwszy[10 + Licz] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionNormalColored(Wierzcholek[0], Normalna[3], Kolory[0]);
				Pierwszy[11 + Licz] = new Microsoft.DirectX.Direct3D.CustomVertex.PositionNormalColored(Wierzcholek[1], Normalna[3], Kolory[1]);
				Licz = (Licz + 12);
				i = 0;
				do
				{
					Wierzcholek[i].Z = (float)(Wierzcholek[i].Z + 0.5);
					i = (i + 1);
				}				
				while ((i != 4));
				Warstwa = (Warstwa - 1);
			}			
			while ((Warstwa != 0));
			// Copies the whole 48-element array through the locked stream before the buffer is
			// unlocked.
			Dane.Write(Pierwszy);
			bufor.Unlock();
		}
		internal void UstawMacierze()
		{
			double Kat;
			// One full turn every 10 seconds of TickCount. For example, 2500 ms gives 2500 × 360 /
			// 10000 = 90°, which becomes π/2 radians.
			Kat = Geometry.DegreeToRadian((float)(global::System.Environment.TickCount * 360d / 10000d));
			// The same angle drives yaw, pitch and roll, so the object tumbles about all three
			// axes at once.
			this.urzadzenie.Transform.World = Matrix.RotationYawPitchRoll((float)(Kat), (float)(Kat), (float)(Kat));
			// The camera sits 3 units in front of the origin on -Z, looks at the origin, and has
			// +Y as up.
			this.urzadzenie.Transform.View = Matrix.LookAtLH(new Vector3(0, 0, -3), new Vector3(0, 0, 0), new Vector3(0, 1, 0));
			// 30° field of view, aspect ratio 1, near plane 1, far plane 100.
			this.urzadzenie.Transform.Projection = Matrix.PerspectiveFovLH(Geometry.DegreeToRadian(30), 1, 1, 100);
		}
		internal void UstawSwiatla()
		{
			this.urzadzenie.Lights[0].Diffuse = System.Drawing.Color.White;
			this.urzadzenie.Lights[0].Type = LightType.Directional;
			// The white directional light points along +Z, the direction the camera looks, so it
			// lights the faces turned toward the viewer.
			this.urzadzenie.Lights[0].Direction = new Vector3(0, 0, 1);
			// Update commits the light settings to the device before it is enabled.
			this.urzadzenie.Lights[0].Update();
			this.urzadzenie.Lights[0].Enabled = true;
		}
	}
}
namespace WinForm.Units
{
	public sealed class WinForm
	{
		static WinForm()
		{
			// Runs the runtime System class's static constructor before this unit's own
			// Initialize.
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (Borland.Delphi.Units.System).TypeHandle);
			Initialize();
		}
		public static void Initialize()
		{
		}
		private sealed class UnitTypes
		{
			private TWinForm TWinForm;
		}
	}
}
namespace Borland.Delphi.Units
{
	public sealed class System
	{
		private sealed class UnitTypes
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
		public static global::System.Text.Encoding AnsiEncoding;
		public static readonly ushort[][] MonthDays;
		public static int RandSeed;
		public static object SystemObject;
		[ThreadStatic()]
		public static object ExceptObject;
		public static TVCLFreeNotify VCLFreeNotify;
		public static TVCLGetClassName VCLGetClassName;
		public static bool TraditionalClassNames;
		public static IProxySystemSupport ProxySystemSupport;
		internal static global::System.Threading.Thread LMainThread;
		internal static int LastRandSeed;
		internal static global::System.Collections.Hashtable MetaTypeMap;
		internal static global::System.Collections.Hashtable MethodMaps;
		internal static _FinalizeHandler OnProcessExit;
		static System()
		{
			ushort[][] Days = new ushort[2][];
			// Row 0 holds common years and row 1 leap years; they differ only in February, so
			// MonthDays[1][1] is 29.
			Days[0] = new ushort[12] { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
			Days[1] = new ushort[12] { 31, 29, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
			MonthDays = Days;
			RandSeed = 0;
			TraditionalClassNames = false;
			ProxySystemSupport = null;
			LastRandSeed = -1;

			// Runs after the tables and seeds are set, from inside the static constructor.
			InitializeUnit();
		}
		internal static void InitMetaTypeMap()
		{
			// Created lazily on first use; later calls reuse the same table.
			if (MetaTypeMap == null)
			{
				MetaTypeMap = new global::System.Collections.Hashtable();
			}
		}
		public static a GetMetaFromHandle(global::System.RuntimeTypeHandle ATypeHandle)
		{
			global::System.Type ClassType;
			a Result = null;
			global::System.Type RealType;

			InitMetaTypeMap();
			Result = MetaTypeMap[ATypeHandle] as a;
			if (Result == null)
			{
				RealType = global::System.Type.GetTypeFromHandle(ATypeHandle);
				ClassType = RealType;
				if (!(ClassType.IsSubclassOf(typeof (a))))
				{
					ClassType = ClassType.GetNestedType("@Meta" + ClassType.Name, global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic);
				}
				if (ClassType != null)
				{
					Result = ClassType.GetField("@Instance").GetValue(null) as a;
				}
				else
				{
					ClassType = RealType.BaseType;
					if (ClassType != null)
					{
						// The recursion ends at a type that resolves directly or has no base type,
						// and caches each type it passes through.
						a BaseMetaClass = GetMetaFromHandle(ClassType.TypeHandle);
						ClassType = BaseMetaClass.GetType();
						if (ClassType.IsSubclassOf(typeof (a)))
						{
							global::System.Reflection.ConstructorInfo Ctor = ClassType.GetConstructor(global::System.Type.EmptyTypes);
							if (Ctor != null)
							{
								Result = Ctor.Invoke(null) as a;
								Result.SetInstanceType(ATypeHandle);
							}
						}
					}
					if (Result == null)
					{
						Result = new a(ATypeHandle);
					}
				}
				// Only reached on a cache miss, so each handle is added once per lookup path.
				MetaTypeMap.Add(ATypeHandle, Result);
			}
			return Result;
		}
		/// <summary>
		/// Null gives null, and an object that is already an a is returned as is; any other object
		/// is resolved through its type handle.
		/// </summary>
		public static a GetMetaFromObject(object Obj)
		{
			a Result;
			if (Obj == null)
			{
				Result = null;
			}
			else if (Obj is a)
			{
				Result = Obj as a;
			}
			else
			{
				Result = GetMetaFromHandle(global::System.Type.GetTypeHandle(Obj));
			}
			return Result;
		}
		/// <summary>
		/// Reads the first entry that GetFields returns for the object's type and unboxes it, so
		/// that field must hold an int.
		/// </summary>
		internal static int GetMessageID(object Obj)
		{
			global::System.Reflection.FieldInfo FirstField = Obj.GetType().GetFields()[0];
			return (int)FirstField.GetValue(Obj);
		}
		/// <summary>
		/// Null counts as length 0.
		/// </summary>
		public static int StringLength([global::System.Runtime.InteropServices.In] string Dest)
		{
			int Result = 0;
			if (Dest != null)
			{
				Result = Dest == null ? 0 : (Dest.Length);
			}
			return Result;
		}
		/// <summary>
		/// Compares strings ordinally, one character at a time; null acts as empty. For example,
		/// "ab" against "abc" matches two characters, then I = 3 exceeds only lLen, so the result
		/// is -1.
		/// </summary>
		public static int CompareStrings([global::System.Runtime.InteropServices.In] string L, [global::System.Runtime.InteropServices.In] string R)
		{
			int Result;
			int I;
			char c1;
			char c2;
			int lLen;
			int rLen;
			lLen = StringLength(L);
			rLen = StringLength(R);
			I = 1;
			while ((I <= lLen) && (I <= rLen))
			{
				c1 = L[(I - 1)];
				c2 = R[(I - 1)];
				if (c1 != c2)
				{
					if (c1 < c2)
					{
						return -1;
					}
					return 1;
				}
				++I;
			}
			if (I <= lLen)
			{
				Result = 1;
			}
			else if (I <= rLen)
			{
				Result = -1;
			}
			else
			{
				Result = 0;
			}
			return Result;
		}
		/// <summary>
		/// Initialization code for the System unit.
		/// </summary>
		public static void InitializeUnit()
		{
			// Encoding.Default is the system's ANSI code page, and LMainThread records whichever
			// thread ran the System static constructor.
			SystemObject = new c();
			AnsiEncoding = global::System.Text.Encoding.Default;
			LMainThread = global::System.Threading.Thread.CurrentThread;
		}
	}
}
