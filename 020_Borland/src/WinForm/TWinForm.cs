/*
 * Draws a slowly spinning tetrahedron in a Direct3D device that renders into a window.
 * InicjujGrafike creates the device and a 12-vertex buffer; until it succeeds, Rysuj does nothing.
 * Each Rysuj call clears the target, sets the matrices and the light, draws four triangles and
 * presents. The vertex buffer sits in the default pool, so its Created event refills it. Dispose
 * releases the buffer before the device.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace WinForm
{
	[TUnitName("WinForm")]
	public class TWinForm : System.Windows.Forms.Form
	{
		private Container Components;

		internal Device urzadzenie;

		internal VertexBuffer wierzcholki;

		public bool InicjujGrafike()
		{
			bool result;
			// Only DirectXException is caught and turned into false; any other exception escapes
			// to the caller. The form's Handle must already exist when the device is created.
			try
			{
				PresentParameters presentParameters = new PresentParameters();
				presentParameters.Windowed = true;
				presentParameters.SwapEffect = SwapEffect.Discard;
				urzadzenie = new Device(0, DeviceType.Hardware, Handle, CreateFlags.SoftwareVertexProcessing, new PresentParameters[1] { presentParameters });
				wierzcholki = UtworzBuforWierzch(ref urzadzenie);
				result = true;
			}
			catch (DirectXException ex)
			{
				// The exception is placed in the per-thread CurrentException slot only while the
				// handler runs, then cleared.
				Borland.Delphi.Units.System.CurrentException = ex;
				result = false;
				Borland.Delphi.Units.System.CurrentException = null;
			}
			return result;
		}

		public void Rysuj()
		{
			// Null means InicjujGrafike was never called or failed.
			if (urzadzenie != null)
			{
				// Only the colour target is cleared; no depth buffer is requested in the present
				// parameters.
				urzadzenie.Clear(ClearFlags.Target, Color.White, 1f, 0);
				urzadzenie.BeginScene();
				UstawMacierze();
				UstawSwiatla();
				urzadzenie.SetStreamSource(0, wierzcholki, 0);
				// Four triangles from a triangle list use vertices 0 to 11, so the count must
				// match the 12 vertices written into the buffer.
				urzadzenie.DrawPrimitives(PrimitiveType.TriangleList, 0, 4);
				urzadzenie.EndScene();
				urzadzenie.Present();
			}
		}

		internal VertexBuffer UtworzBuforWierzch(ref Device urzadzenie)
		{
			// The device's vertex format is set to match the buffer, so the fixed-function
			// pipeline reads position, normal and colour from each vertex.
			urzadzenie.VertexFormat = VertexFormats.Position | VertexFormats.Normal | VertexFormats.Diffuse;
			VertexBuffer bufor = new VertexBuffer(typeof(CustomVertex.PositionNormalColored), 12, urzadzenie, Usage.WriteOnly, VertexFormats.Position | VertexFormats.Normal | VertexFormats.Diffuse, Pool.Default);
			WypelnijBuforWierzch(ref bufor);
			// A device reset (a resize) hands the default-pool buffer back empty, so it is filled again.
			bufor.Created += delegate { WypelnijBuforWierzch(ref bufor); };
			return bufor;
		}

		internal void WypelnijBuforWierzch(ref VertexBuffer bufor)
		{
			CustomVertex.PositionNormalColored[] wierzch = new CustomVertex.PositionNormalColored[12];
			Vector3[] wierzcholek = new Vector3[4];
			Vector3[] normalna = new Vector3[4];
			int[] kolory = new int[4];
			// Offsets 0 and 0 lock the whole buffer; Unlock at the end is required before the
			// device can draw from it.
			GraphicsStream graphicsStream = bufor.Lock(0, 0, LockFlags.None);
			// The four corners form a regular tetrahedron with unit edges centred on the origin.
			// For example, corners 1 and 2 differ only in Y by 1, and corner 3 sits sqrt(6)/3
			// above the base plane.
			wierzcholek[0].X = (float)(Math.Sqrt(3.0) / 3.0);
			wierzcholek[0].Y = 0f;
			wierzcholek[0].Z = (float)(-Math.Sqrt(6.0) / 12.0);
			wierzcholek[1].X = (float)(-Math.Sqrt(3.0) / 6.0);
			wierzcholek[1].Y = 0.5f;
			wierzcholek[1].Z = (float)(-Math.Sqrt(6.0) / 12.0);
			wierzcholek[2].X = (float)(-Math.Sqrt(3.0) / 6.0);
			wierzcholek[2].Y = -0.5f;
			wierzcholek[2].Z = (float)(-Math.Sqrt(6.0) / 12.0);
			wierzcholek[3].X = 0f;
			wierzcholek[3].Y = 0f;
			wierzcholek[3].Z = (float)(Math.Sqrt(6.0) / 4.0);
			// Each face gets one normal, the cross product of two of its edges, and all three of
			// its vertices share it, so lighting is flat per face while the corner colours blend
			// across it.
			normalna[0] = Vector3.Cross(wierzcholek[2] - wierzcholek[0], wierzcholek[1] - wierzcholek[2]);
			normalna[1] = Vector3.Cross(wierzcholek[2] - wierzcholek[1], wierzcholek[3] - wierzcholek[2]);
			normalna[2] = Vector3.Cross(wierzcholek[2] - wierzcholek[3], wierzcholek[0] - wierzcholek[2]);
			normalna[3] = Vector3.Cross(wierzcholek[0] - wierzcholek[3], wierzcholek[1] - wierzcholek[3]);
			for (int i = 0; i != 4; i++)
			{
				normalna[i].Normalize();
			}
			kolory[0] = Color.Red.ToArgb();
			kolory[1] = Color.Green.ToArgb();
			kolory[2] = Color.Blue.ToArgb();
			kolory[3] = Color.Yellow.ToArgb();
			// Vertices come in groups of three, one group per face; each corner keeps its own
			// colour on every face it touches.
			wierzch[0] = new CustomVertex.PositionNormalColored(wierzcholek[0], normalna[0], kolory[0]);
			wierzch[1] = new CustomVertex.PositionNormalColored(wierzcholek[2], normalna[0], kolory[2]);
			wierzch[2] = new CustomVertex.PositionNormalColored(wierzcholek[1], normalna[0], kolory[1]);
			wierzch[3] = new CustomVertex.PositionNormalColored(wierzcholek[1], normalna[1], kolory[1]);
			wierzch[4] = new CustomVertex.PositionNormalColored(wierzcholek[2], normalna[1], kolory[2]);
			wierzch[5] = new CustomVertex.PositionNormalColored(wierzcholek[3], normalna[1], kolory[3]);
			wierzch[6] = new CustomVertex.PositionNormalColored(wierzcholek[3], normalna[2], kolory[3]);
			wierzch[7] = new CustomVertex.PositionNormalColored(wierzcholek[2], normalna[2], kolory[2]);
			wierzch[8] = new CustomVertex.PositionNormalColored(wierzcholek[0], normalna[2], kolory[0]);
			wierzch[9] = new CustomVertex.PositionNormalColored(wierzcholek[3], normalna[3], kolory[3]);
			wierzch[10] = new CustomVertex.PositionNormalColored(wierzcholek[0], normalna[3], kolory[0]);
			wierzch[11] = new CustomVertex.PositionNormalColored(wierzcholek[1], normalna[3], kolory[1]);
			graphicsStream.Write(wierzch);
			bufor.Unlock();
		}

		internal void UstawMacierze()
		{
			// The angle grows by 360 degrees every 10000 ms of TickCount, one full turn every ten
			// seconds; at 2500 ms it is 90 degrees.
			double kat = Geometry.DegreeToRadian((float)(Environment.TickCount * 360.0 / 10000.0));
			urzadzenie.Transform.World = Matrix.RotationYawPitchRoll((float)kat, (float)kat, (float)kat);
			// The camera sits 3 units in front of the origin, and the farthest corner is about
			// 0.61 units out, so the shape stays between the near plane at 1 and the far plane at
			// 100.
			urzadzenie.Transform.View = Matrix.LookAtLH(new Vector3(0f, 0f, -3f), new Vector3(0f, 0f, 0f), new Vector3(0f, 1f, 0f));
			// Aspect ratio 1 fits the nearly square 592 by 566 client area.
			urzadzenie.Transform.Projection = Matrix.PerspectiveFovLH(Geometry.DegreeToRadian(30f), 1f, 1f, 100f);
		}

		internal void UstawSwiatla()
		{
			// The light is reset on every frame; Update is called after the properties are set and
			// before it is enabled.
			urzadzenie.Lights[0].Diffuse = Color.White;
			urzadzenie.Lights[0].Type = LightType.Directional;
			// The direction +Z points away from the camera, so faces whose normals point toward
			// the camera are lit most.
			urzadzenie.Lights[0].Direction = new Vector3(0f, 0f, 1f);
			urzadzenie.Lights[0].Update();
			urzadzenie.Lights[0].Enabled = true;
		}

		/// <summary>
		/// Running the WinForm unit's class constructor first also runs System's, so shared runtime
		/// state exists before any form is built.
		/// </summary>
		static TWinForm()
		{
			RuntimeHelpers.RunClassConstructor(typeof(WinForm.Units.WinForm).TypeHandle);
		}

		public TWinForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			base.ClientSize = new System.Drawing.Size(592, 566);
			base.Name = "TWinForm";
			Text = "DirectX.NET Przykład 7";
		}

		protected override void Dispose(bool Disposing)
		{
			if (Disposing && Components != null)
			{
				Components.Dispose();
			}
			if (Disposing && wierzcholki != null)
			{
				wierzcholki.Dispose();
			}
			// The device is released after the buffer that was created on it.
			if (Disposing && urzadzenie != null)
			{
				urzadzenie.Dispose();
			}
			base.Dispose(Disposing);
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class MetaTWinForm : a
		{
			public static MetaTWinForm Instance;

			static MetaTWinForm()
			{
				Instance = new MetaTWinForm();
				RuntimeHelpers.RunClassConstructor(typeof(TWinForm).TypeHandle);
			}

			public MetaTWinForm()
			{
				FInstanceTypeHandle = typeof(TWinForm).TypeHandle;
			}

			public virtual object CreateInstance()
			{
				return new TWinForm();
			}
		}
	}
}
