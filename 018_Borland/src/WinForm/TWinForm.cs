using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using Borland.Delphi.Units;

namespace WinForm
{
	[Borland.Delphi.TUnitName("WinForm")]
	public class TWinForm : Form
	{
		private System.ComponentModel.Container Components;
		
		internal Device urzadzenie;
		internal VertexBuffer wierzcholki;
		
		private void InitializeComponent()
		{
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(592, 566);
			this.Name = "TWinForm";
			this.Text = "DirectX.NET Przykład 5";
		}
		
		protected override void Dispose(bool Disposing)
		{
			if (Disposing)
			{
				if ((this.Components != null))
				{
					this.Components.Dispose();
				}
				if ((this.wierzcholki != null))
				{
					this.wierzcholki.Dispose();
				}
				if ((this.urzadzenie != null))
				{
					this.urzadzenie.Dispose();
				}
			}
			base.Dispose(Disposing);
		}
		
		public TWinForm() : base()
		{
			// Visual Form Designer required.
			this.InitializeComponent();
		}
		
		/// <summary>
		/// Forces the unit class's static constructor to run before any form is created, so the
		/// unit and its runtime globals are set up first.
		/// </summary>
		static TWinForm()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::WinForm.Units.WinForm).TypeHandle);
		}
		
		/// <summary>
		/// Returns false only when a DirectXException is thrown. The device may then still be null,
		/// and Rysuj draws nothing.
		/// </summary>
		public bool InicjujGrafike()
		{
			bool Result;
			PresentParameters pp;
			
			try
			{
				pp = new PresentParameters();
				//Wskazuje, czy program może działać w trybie okna.
				pp.Windowed = true;
				//Swap effect
				pp.SwapEffect = SwapEffect.Discard;
				//Tworzy nowe IDirect3DDevice9
				this.urzadzenie = new Device(0, DeviceType.Hardware, this.Handle, CreateFlags.SoftwareVertexProcessing, new PresentParameters[] {pp});
				//Tworzy bufor wierzchołków
				wierzcholki = UtworzBuforWierzch(ref urzadzenie);
				//Wyłącza ukrywanie tylnych ścian
				urzadzenie.RenderState.CullMode = Cull.None;
				// With lighting off, the vertices' own diffuse colours are drawn as they are
				// instead of being computed from lights.
				urzadzenie.RenderState.Lighting = false;
				// A device reset (a resize) brings back the default render states, so both are set again.
				urzadzenie.DeviceReset += delegate { urzadzenie.RenderState.CullMode = Cull.None; urzadzenie.RenderState.Lighting = false; };
				
				Result = true;
			}
			catch (DirectXException E)
			{
				// CurrentException is set only while the handler runs and is cleared before
				// returning.
				Borland.Delphi.Units.System.CurrentException = E;
				Result = false;
				Borland.Delphi.Units.System.CurrentException = null;
			}
			
			return Result;
		}
		
		public void Rysuj()
		{
			if (this.urzadzenie != null)
			{
				//Czyścimy bufor docelowy przed rysowaniem (ze sceny wszystko wymazuje)
				urzadzenie.Clear(ClearFlags.Target, Color.White, 1, 0);
				//Zaczyna sceng
				urzadzenie.BeginScene();
				//Ustawia macierz
				UstawMacierze();
				//Przypisanie do device bufora wierzchołkowego
				urzadzenie.SetStreamSource(0, wierzcholki, 0);
				//Aktualizuje sceng
				urzadzenie.DrawPrimitives(PrimitiveType.TriangleList, 0, 1);
				//Konczenie sceny
				urzadzenie.EndScene();
				//Wyrzuca, renderowany obraz na ekran
				urzadzenie.Present();
			}
		}
		
		internal VertexBuffer UtworzBuforWierzch(ref Device urzadzenie)
		{
			VertexBuffer bufor;
			
			urzadzenie.VertexFormat = VertexFormats.Diffuse | VertexFormats.Position;
			// The buffer holds exactly three vertices. Its format must match the device
			// VertexFormat set just above.
			bufor = new VertexBuffer(typeof(CustomVertex.PositionColored), 3, urzadzenie, Usage.WriteOnly, VertexFormats.Diffuse | VertexFormats.Position, Pool.Default);
			WypelnijBuforWierzch(ref bufor);
			// A device reset (a resize) hands the default-pool buffer back empty, so it is filled again.
			bufor.Created += delegate { WypelnijBuforWierzch(ref bufor); };
			
			return bufor;
		}
		
		
		internal void WypelnijBuforWierzch(ref VertexBuffer bufor)
		{
			GraphicsStream stream;
			CustomVertex.PositionColored[] vertices = new CustomVertex.PositionColored[3];
			
			// Offset 0 and size 0 lock the whole buffer. It must be unlocked before the device
			// draws from it.
			stream = bufor.Lock(0, 0, LockFlags.None);

			//Wierzcholki
			// Right-bottom, left-bottom, top. Culling is off, so the winding order does not
			// matter.
			vertices[0] = new CustomVertex.PositionColored(1, - 0.5F, 0, Color.Green.ToArgb());
			vertices[1] = new CustomVertex.PositionColored(- 1, - 0.5F, 0, Color.Red.ToArgb());
			vertices[2] = new CustomVertex.PositionColored(0, 1, 0, Color.Blue.ToArgb());

			stream.Write(vertices);
			bufor.Unlock();
		}

		//Ustawinie macierzy
		internal void UstawMacierze()
		{
			double czas;
			// Milliseconds divided by 1000 give seconds, used directly as radians. For example,
			// 3141 ms gives 3.141 rad, half a turn, so one turn takes about 6.28 s.
			czas = Environment.TickCount / 1000d;
			//Ustawia macierz transformacji
			urzadzenie.Transform.World = Matrix.RotationY((float) czas);
			
			//Ustawia macierz trasformacji View
			urzadzenie.Transform.View = Matrix.LookAtLH(new Vector3(0, 0, - 3), new Vector3(0, 0, 0), new Vector3(0, 1, 0));
			
			//Ustawia macierz Projection
			urzadzenie.Transform.Projection = Matrix.PerspectiveFovLH(Geometry.DegreeToRadian(60), 1, 1, 100);
		}
		
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class MetaTWinForm : Borland.Delphi.a
		{
			public static TWinForm.MetaTWinForm Instance;
			
			public MetaTWinForm() : base()
			{
				this.FInstanceTypeHandle = typeof(TWinForm).TypeHandle;
			}
			
			/// <summary>
			/// Creates the single shared Instance first, then runs TWinForm's static constructor.
			/// </summary>
			static MetaTWinForm()
			{
				Instance = new TWinForm.MetaTWinForm();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWinForm).TypeHandle);
			}
			
			public virtual object New()
			{
				return new TWinForm();
			}
		}
	}
}
