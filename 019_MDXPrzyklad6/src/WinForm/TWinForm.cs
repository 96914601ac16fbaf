/*
 * Draws one coloured, lit triangle that swings back and forth about the vertical axis.
 * InicjujGrafike must run first: it creates the device and the three-vertex buffer that Rysuj
 * draws each frame, and if the device cannot be created urzadzenie stays null and Rysuj draws
 * nothing. Each frame rebuilds the matrices from the clock and sets one directional light before
 * drawing. Dispose releases the buffer before the device that owns it.
 */
namespace WinForm
{
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.DirectX.Direct3D;
using Microsoft.DirectX;

public class TWinForm : System.Windows.Forms.Form
{
	private System.ComponentModel.Container Components = null;

	internal Device urzadzenie;
	internal VertexBuffer wierzcholki;
	private void InitializeComponent()
	{
		this.AutoScaleBaseSize = new System.Drawing.Size(5,13);
		this.ClientSize = new System.Drawing.Size(592,566);
		this.Name = "TWinForm";
		this.Text = "DirectX.NET Przykład 6";
	}


	protected override void Dispose(bool Disposing)
	{
		if (Disposing && (Components != null) )
		{
			Components.Dispose();
		}
		if (Disposing && (wierzcholki != null) )
		{
			wierzcholki.Dispose();
		}
		if (Disposing && (urzadzenie != null) )
		{
			urzadzenie.Dispose();
		}
		base.Dispose(Disposing);
	}

	public TWinForm() : base()
	{
		InitializeComponent();
	}

	public bool InicjujGrafike()
	{
		bool result;
		PresentParameters ap;
		try
		{
			ap = new PresentParameters();
			ap.Windowed = true;
			ap.SwapEffect = SwapEffect.Discard;
			// Windowed device with discarded back buffers and vertex processing on the CPU; a
			// DirectXException here or in the buffer setup makes the result false.
			urzadzenie = new Device(0,DeviceType.Hardware,this.Handle,CreateFlags.SoftwareVertexProcessing,new PresentParameters[]{ ap});
			wierzcholki = UtworzBuforWierzch(ref urzadzenie);

			result = true;
		}
		catch (Microsoft.DirectX.DirectXException)
		{
			result = false;
		}
		return result;
	}

	public void Rysuj()
	{
		if (urzadzenie != null)
		{
			urzadzenie.Clear(ClearFlags.Target,System.Drawing.Color.White,1.0f,0);
			urzadzenie.BeginScene();
			UstawMacierze();
			UstawSwiatla();
			urzadzenie.SetStreamSource(0,wierzcholki,0);
			// One triangle starting at vertex 0, using all three vertices in the buffer.
			urzadzenie.DrawPrimitives(PrimitiveType.TriangleList,0,1);
			urzadzenie.EndScene();
			urzadzenie.Present();
		}
	}

	internal VertexBuffer UtworzBuforWierzch(ref Device urzadzenie)
	{
		VertexBuffer bufor;
		urzadzenie.VertexFormat = VertexFormats.Position | VertexFormats.Normal | VertexFormats.Diffuse;
		bufor = new VertexBuffer(typeof(CustomVertex.PositionNormalColored),3,urzadzenie,Usage.WriteOnly,VertexFormats.Position | VertexFormats.Normal | VertexFormats.Diffuse,Pool.Default);
		WypelnijBuforWierzch(ref bufor);
		// A device reset (a resize) hands the default-pool buffer back empty, so it is filled again.
		bufor.Created += delegate { WypelnijBuforWierzch(ref bufor); };

		return bufor;
	}

	internal void WypelnijBuforWierzch(ref VertexBuffer bufor)
	{
		GraphicsStream lw;
		CustomVertex.PositionNormalColored[] wierzch = new CustomVertex.PositionNormalColored[3];
		// Offset and size 0 lock the whole buffer; it is unlocked before any drawing uses it.
		lw = bufor.Lock(0,0,LockFlags.None);
		// All normals point to -Z, toward the camera at z = -3, so the light shining along +Z
		// lights this face.
		wierzch[0] = new CustomVertex.PositionNormalColored(1.0f,-0.5f,0.2f,0.0f,0.0f,-1.0f,System.Drawing.Color.Green.ToArgb());
		wierzch[1] = new CustomVertex.PositionNormalColored(-1.0f,-0.5f,0.2f,0.0f,0.0f,-1.0f,System.Drawing.Color.Red.ToArgb());
		wierzch[2] = new CustomVertex.PositionNormalColored(0.0f,1.0f,0.2f,0.0f,0.0f,-1.0f,System.Drawing.Color.Blue.ToArgb());
		lw.Write(wierzch);
		bufor.Unlock();
	}

	internal void UstawMacierze()
	{
		double kat;
		// Example: TickCount 1000 gives 90 degrees, sin = 1, a 1-radian turn; every 4000 ms the
		// turn swings between -1 and +1 radians.
		kat = Environment.TickCount * 360 / 4000.0;

		float p = (float)Math.Sin(Geometry.DegreeToRadian((float)kat));
		urzadzenie.Transform.World = Matrix.RotationY(p);

		urzadzenie.Transform.View = Matrix.LookAtLH(new Vector3(0.0f,0.0f,-3.0f),new Vector3(0.0f,0.0f,0.0f),new Vector3(0.0f,1.0f,0.0f));
		// 60-degree field of view, square aspect, depth range 1 to 100; the triangle at z 0.2 sits
		// 3.2 from the eye.
		urzadzenie.Transform.Projection = Matrix.PerspectiveFovLH(Geometry.DegreeToRadian(60.0f),1.0f,1.0f,100.0f);
	}

	internal void UstawSwiatla()
	{
		urzadzenie.Lights[0].Diffuse = System.Drawing.Color.White;
		urzadzenie.Lights[0].Type = LightType.Directional;
		urzadzenie.Lights[0].Direction = new Vector3(0.0f,0.0f,1.0f);
		urzadzenie.Lights[0].Update();
		urzadzenie.Lights[0].Enabled = true;
	}
}

}
