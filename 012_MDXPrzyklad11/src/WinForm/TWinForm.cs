/*
 * Creates a Direct3D device on the form, fills a vertex buffer with a unit sphere laid out as one
 * triangle strip, and draws it lit on each call to Rysuj. InicjujGrafike must run first, and Rysuj
 * skips drawing while the device field is null. Before drawing, each frame sets the view and
 * projection matrices, one directional light and a blue material.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace WinForm
{
	/// <summary>
	/// Form that renders a lit sphere with Direct3D.
	/// </summary>
	public class TWinForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container Components = null;

		internal Device urzadzenie;
		internal VertexBuffer wierzcholki;

		private void InitializeComponent() {
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(592, 566);
			this.Name = "TWinForm";
			this.Text = "DirectX.NET Przykład 11";
		}
		protected override void Dispose(bool Disposing) {
			if (Disposing && this.Components != null) {
				this.Components.Dispose();
			}
			base.Dispose(Disposing);
		}

		public TWinForm() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Returns false when creating the device or the buffer throws a DirectXException, and true
		/// otherwise.
		/// </summary>
		public bool InicjujGrafike() {
			bool inicjujGrafike;
			try {
				PresentParameters prezentacja = new PresentParameters();
				prezentacja.Windowed = true;
				prezentacja.SwapEffect = SwapEffect.Discard;
				// The 16-bit depth buffer hides the far side of the sphere, and Rysuj clears it to
				// 1.0 each frame.
				prezentacja.EnableAutoDepthStencil = true;
				prezentacja.AutoDepthStencilFormat = DepthFormat.D16;

				this.urzadzenie = new Device(0, DeviceType.Hardware, this.Handle, CreateFlags.SoftwareVertexProcessing, prezentacja);
				wierzcholki = UtworzBuforWierzch(ref urzadzenie);
				inicjujGrafike = true;
			} catch (DirectXException) {
				inicjujGrafike = false;
			}
			return inicjujGrafike;
		}
		public void Rysuj() {
			if (urzadzenie != null) {
				urzadzenie.Clear(ClearFlags.Target | ClearFlags.ZBuffer, Color.White, 1.0f, 0);
				urzadzenie.BeginScene();
				this.UstawMacierze();
				this.UstawSwiatla();
				this.UstawMaterial();

				urzadzenie.SetStreamSource(0, wierzcholki, 0);
				// 50 rows of 100 vertices give 10000 vertices, and a strip of n vertices makes n-2
				// triangles, so 4998 triangles use them all.
				urzadzenie.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4998);

				urzadzenie.EndScene();

				urzadzenie.Present();
			}
		}

		internal VertexBuffer UtworzBuforWierzch(ref Device urzadzenie) {
			urzadzenie.VertexFormat = VertexFormats.Position | VertexFormats.Normal;

			// There is room for 200*50 = 10000 vertices, exactly as many as WypelnijBuforWierzch
			// writes.
			VertexBuffer bufor = new VertexBuffer(typeof(CustomVertex.PositionNormal), 200 * 50, urzadzenie, Usage.WriteOnly, VertexFormats.Position | VertexFormats.Normal, Pool.Default);

			this.WypelnijBuforWierzch(ref bufor);
			// A device reset (a resize) hands the default-pool buffer back empty, so it is filled again.
			bufor.Created += delegate { this.WypelnijBuforWierzch(ref bufor); };

			return bufor;
		}

		internal void WypelnijBuforWierzch(ref VertexBuffer bufor) {
			int i, j;
			double u, v;
			CustomVertex.PositionNormal[] wierzcholki = new CustomVertex.PositionNormal[200 * 50];

			GraphicsStream miejscePrzeznaczenia;
			// Locking with size 0 maps the whole buffer, which is written in one call before it is
			// unlocked.
			miejscePrzeznaczenia = bufor.Lock(0, 0, 0);
			int wiersz = 0;
			do {
				// Each of the 50 columns writes two vertices, so a row starts at wiersz*100, for
				// example at index 300 for row 3.
				j = (wiersz << 1) * 50;
				i = 0;
				do {
					v = Math.PI * wiersz / 49;
					double vNastepny = Math.PI * (wiersz + 1) / 49;
					// u steps by 2π/49, so column 49 lands on 2π and closes the ring at column 0's
					// position.
					u = 2 * Math.PI * i / 49;
					wierzcholki[j + 2 * i].Position = new Vector3((float) (Math.Sin(v) * Math.Cos(u)), (float) (Math.Sin(v) * Math.Sin(u)), (float) Math.Cos(v));
					// On a unit sphere centred at the origin, the position is already the unit
					// outward normal.
					wierzcholki[j + 2 * i].Normal = wierzcholki[j + 2 * i].Position;
					wierzcholki[j + 2 * i + 1].Position = new Vector3((float) (Math.Sin(vNastepny) * Math.Cos(u)), (float) (Math.Sin(vNastepny) * Math.Sin(u)), (float) Math.Cos(vNastepny));
					wierzcholki[j + 2 * i + 1].Normal = wierzcholki[j + 2 * i + 1].Position;
					i++;
				}
				while (i != 50);
				wiersz++;
			}
			while (wiersz != 50);

			miejscePrzeznaczenia.Write(wierzcholki);
			bufor.Unlock();
		}

		internal void UstawMacierze() {
			urzadzenie.Transform.View = Matrix.LookAtLH(new Vector3(0.0f, 0.0f, -5.0f), new Vector3(0.0f, 0.0f, 0.0f),
				new Vector3(0.0f, 1.0f, 0.0f));

			// The camera sits at z=-5, so the radius-1 sphere lies at depths 4 to 6, well inside
			// the 1 to 100 clip range.
			urzadzenie.Transform.Projection = Matrix.PerspectiveFovLH(Geometry.DegreeToRadian(45), 1.0f, 1.0f, 100.0f);
		}

		internal void UstawSwiatla() {
			urzadzenie.Lights[0].Diffuse = Color.White;
			urzadzenie.Lights[0].Specular = Color.White;

			urzadzenie.Lights[0].Type = LightType.Directional;
			// Light travels toward +y and +z, so it reaches the surfaces whose normals face down
			// and toward the camera.
			urzadzenie.Lights[0].Direction = new Vector3(0.0f, 1.0f, 1.0f);
			urzadzenie.Lights[0].Update();

			urzadzenie.Lights[0].Enabled = true;
			urzadzenie.RenderState.SpecularEnable = true;
		}

		internal void UstawMaterial() {
			Material material = new Material();
			material.Diffuse = Color.Blue;
			material.Specular = Color.White;
			// A high sharpness gives a small, tight white highlight over the blue diffuse colour.
			material.SpecularSharpness = 100.0f;
			urzadzenie.Material = material;
		}
	}
}
