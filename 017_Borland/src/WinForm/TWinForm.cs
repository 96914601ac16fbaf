/*
 * Draws a textured quad in a window with Direct3D. InicjujGrafike creates the device, loads
 * slonko.bmp as a texture and fills a six-vertex buffer. After that, each call to Rysuj clears to
 * white and draws two triangles. Rysuj does nothing until a device exists, so InicjujGrafike has
 * to run first. The static constructor makes the WinForm unit, and through it the runtime globals,
 * initialize before any form is built.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
namespace WinForm
{
	[Borland.Delphi.TUnitName("WinForm")]
	public class TWinForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container Components  = null;
		internal Device urzadzenie;
		internal VertexBuffer wierzcholki;
		internal Texture tekstura;
		private void InitializeComponent()
		{
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(592, 566);
			this.Name = "TWinForm";
			this.Text = "DirectX.NET Przykład 4";
		}
		[ComVisible(false), CLSCompliant(false)]
		public class MetaTWinForm : Borland.Delphi.a 
		{
			public static TWinForm.MetaTWinForm Instance  = new TWinForm.MetaTWinForm();
			static MetaTWinForm()
			{
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWinForm).TypeHandle);
			}
			public MetaTWinForm() : base()
			{
				FInstanceTypeHandle = typeof(TWinForm).TypeHandle;
			}
			public virtual object CreateInstance()
			{
				return new TWinForm();
			}
		}
		static TWinForm()
		{
			// Running the unit's class constructor here also brings Borland.Delphi.Units.System up
			// before the first form exists.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinForm.Units.WinForm).TypeHandle);
		}
		public TWinForm()
		{
			InitializeComponent();
		}
		/// <remarks> 
		/// Clean up any resources being used.
		/// </remarks>
		protected override void Dispose( bool Disposing ) 
		{
			if (Disposing) 
			{
				if (Components != null) 
				{
					Components.Dispose();
				}
			}
			base.Dispose(Disposing);
		}
		public bool InicjujGrafike()
		{
			PresentParameters ap = default(PresentParameters);
			bool InicjujGrafike = false;
			try 
			{
				ap = new PresentParameters();
				ap.Windowed = true;
				ap.SwapEffect = SwapEffect.Discard;
				// Uses adapter 0 with a hardware device but CPU vertex processing. The texture and
				// vertex buffer are built only after this succeeds, because both are created on
				// the device.
				this.urzadzenie = new Device(0, DeviceType.Hardware, this.Handle, CreateFlags.SoftwareVertexProcessing, new PresentParameters[] { ap });
				tekstura = WczytajTeksture(ref this.urzadzenie);
				wierzcholki = UtworzBuforWierzch(ref this.urzadzenie);
				InicjujGrafike = true;
			}
			catch (Microsoft.DirectX.DirectXException E)
			{
				// DirectX failures return false without a message box; CurrentException is set
				// only while handling and is cleared afterwards.
				Borland.Delphi.Units.System.CurrentException = E;
				InicjujGrafike = false;
				Borland.Delphi.Units.System.CurrentException = null;
			}
			catch (System.Exception E)
			{
				// Any other failure, including the texture messages thrown by WczytajTeksture, is
				// shown to the user before false is returned.
				Borland.Delphi.Units.System.CurrentException = E;
				MessageBox.Show((Borland.Delphi.Units.System.CurrentException as System.Exception).Message);
				InicjujGrafike = false;
				Borland.Delphi.Units.System.CurrentException = null;
			}
			return InicjujGrafike;
		}
		public void Rysuj()
		{
			if (this.urzadzenie != null) 
			{
				// Only the colour target is cleared; the z value 1.0 and stencil 0 are passed but
				// not used with ClearFlags.Target.
				this.urzadzenie.Clear(ClearFlags.Target, Color.White, 1.0f, 0);
				this.urzadzenie.BeginScene();
				this.urzadzenie.SetTexture(0, tekstura);
				this.urzadzenie.SetStreamSource(0, wierzcholki, 0);
				// Two triangles drawn from start vertex 0 consume all six vertices in the buffer.
				this.urzadzenie.DrawPrimitives(PrimitiveType.TriangleList, 0, 2);
				this.urzadzenie.EndScene();
				this.urzadzenie.Present();
			}
		}
		internal VertexBuffer UtworzBuforWierzch(ref Device urzadzenie)
		{
			// Pre-transformed vertices carry screen coordinates directly, so no world, view or
			// projection matrices are needed.
			urzadzenie.VertexFormat = CustomVertex.TransformedTextured.Format;
			// Pool.Default with WriteOnly: contents are filled here and after each reset, never read back.
			VertexBuffer BBuff = new VertexBuffer((typeof(CustomVertex.TransformedTextured)), 6, urzadzenie, Usage.WriteOnly, CustomVertex.TransformedTextured.Format, Pool.Default);
			WypelnijBuforWierzch(ref BBuff);
			// A device reset (a resize) hands the default-pool buffer back empty, so it is filled again.
			BBuff.Created += delegate { WypelnijBuforWierzch(ref BBuff); };
			return BBuff;
		}
		internal void WypelnijBuforWierzch(ref VertexBuffer bufor)
		{
			GraphicsStream ap = default(GraphicsStream);
			CustomVertex.TransformedTextured[] v = new CustomVertex.TransformedTextured[6];
			// Offset 0 and size 0 lock the whole buffer.
			ap = bufor.Lock(0, 0, LockFlags.None);
			// The quad covers the middle half of the client area. At 592 by 566, x runs from 148
			// to 444 and y from 141.5 to 424.5, with texture coordinates from (0,0) at top left to
			// (1,1) at bottom right. Vertices 0-2 form the upper-right triangle and 3-5 the
			// lower-left one. Each refill reads ClientSize again, so the quad tracks the current
			// window size.
			v[0] = new CustomVertex.TransformedTextured((float)(this.ClientSize.Width / 4.0), (float)(this.ClientSize.Height / 4.0), 0.0f, 1.0f, 0.0f, 0.0f);
			v[1] = new CustomVertex.TransformedTextured((float)(this.ClientSize.Width*3/4.0), (float)(this.ClientSize.Height / 4.0), 0.0f, 1.0f, 1.0f, 0.0f);
			v[2] = new CustomVertex.TransformedTextured((float)(this.ClientSize.Width*3/4.0), (float)(this.ClientSize.Height*3/4.0), 0.0f, 1.0f, 1.0f, 1.0f);
			v[3] = new CustomVertex.TransformedTextured((float)(this.ClientSize.Width*3/4.0), (float)(this.ClientSize.Height*3/4.0), 0.0f, 1.0f, 1.0f, 1.0f);
			v[4] = new CustomVertex.TransformedTextured((float)(this.ClientSize.Width / 4.0), (float)(this.ClientSize.Height*3/4.0), 0.0f, 1.0f, 0.0f, 1.0f);
			v[5] = new CustomVertex.TransformedTextured((float)(this.ClientSize.Width / 4.0), (float)(this.ClientSize.Height / 4.0), 0.0f, 1.0f, 0.0f, 0.0f);
			ap.Write(v);
			bufor.Unlock();
		}
		internal Texture WczytajTeksture(ref Device urzadzenie)
		{
			Texture WczytajTeksture = null;
			// The name is relative, so it resolves against the current directory; checking first
			// gives a missing file its own message.
			if (File.Exists("slonko.bmp") == false) 
			{
				throw new System.Exception("Brak pliku z teksturą!");
			}
			try 
			{
				WczytajTeksture = TextureLoader.FromFile(urzadzenie, "slonko.bmp");
			}
			catch (System.Exception E)
			{
				Borland.Delphi.Units.System.CurrentException = E;
				// The loader's own error is replaced by a generic message; the original exception
				// is kept only in CurrentException.
				throw new System.Exception("Tekstura nie została załadowana (Błąd pliku z teksturą?)!");
			}
			return WczytajTeksture;
		}
	}
}
