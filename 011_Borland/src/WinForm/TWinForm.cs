/*
 * Hosts a Direct3D scene in a Windows form. InicjujGrafike creates the device on the form's handle
 * and fills a vertex buffer with a blue, lit sphere, and Rysuj draws one frame. Both methods share
 * the urzadzenie and wierzcholki fields. InicjujGrafike must succeed first, because Rysuj does
 * nothing while the device is null. Each frame clears, sets the camera matrices and a directional
 * light, draws the buffer as one triangle strip and presents it. Dispose releases the buffer and
 * the device, and a nested class supplies a singleton and a factory for the form.
 */
namespace WinForm
{
    using System;
    using Borland.Delphi;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Microsoft.DirectX.Direct3D;
    using Microsoft.DirectX;

    [TUnitName("WinForm")]
    public class TWinForm : System.Windows.Forms.Form
    {
        #region IDE-managed Fields
        private Container Components;
        #endregion

        // 
        // NOTE: The following procedure is required by the IDE.
        // It can be modified using the IDE.
        // DO NOT MODIFY it using the code editor.
        // 
        private void InitializeComponent()
        {
            this.AutoScaleBaseSize = new Size(5, 13);
            this.ClientSize = new Size(592, 566);
            this.Name = "TWinForm";
            this.Text = "DirectX.NET Przykład 10";
        }
        /// <summary>
        /// Managed objects are released only on an explicit Dispose (Disposing true); the vertex
        /// buffer goes before the device it was created on.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool Disposing)
        {
            if (Disposing)
            {
                if (this.Components != null)
                {
                    Components.Dispose();
                }
                if (this.wierzcholki != null)
                {
                    this.wierzcholki.Dispose();
                }
                if (this.urzadzenie != null)
                {
                    this.urzadzenie.Dispose();
                }
            }
            base.Dispose(Disposing);
        }

        // 
        // TWinForm constructor
        // 
        public TWinForm()
        {
            // 
            // Required to support the Windows Form Designer.
            // 
            InitializeComponent();
        }

        /// <summary>
        /// Stays null until InicjujGrafike succeeds; Rysuj checks it before drawing.
        /// </summary>
        internal Microsoft.DirectX.Direct3D.Device urzadzenie;
        /// <summary>
        /// Holds 10000 vertices, of which the sphere fills the first 5000.
        /// </summary>
        internal Microsoft.DirectX.Direct3D.VertexBuffer wierzcholki;
        // 
        // Public methods
        // 
        public bool InicjujGrafike()
        {
            Microsoft.DirectX.Direct3D.PresentParameters ZestawParametrow;
            bool Result;
            try
            {
                // Tworzenie urządzenia .
                ZestawParametrow = new Microsoft.DirectX.Direct3D.PresentParameters();
                ZestawParametrow.Windowed = true;
                ZestawParametrow.SwapEffect = Microsoft.DirectX.Direct3D.SwapEffect.Discard;
                // The 16-bit depth buffer requested here is the one Rysuj clears with
                // ClearFlags.ZBuffer.
                ZestawParametrow.EnableAutoDepthStencil = true;
                ZestawParametrow.AutoDepthStencilFormat = Microsoft.DirectX.Direct3D.DepthFormat.D16;
                // Uses adapter 0 with hardware rasterization and software vertex processing,
                // rendering into this form's window handle.
                this.urzadzenie = new Microsoft.DirectX.Direct3D.Device(0, 
                    Microsoft.DirectX.Direct3D.DeviceType.Hardware, 
                    this.Handle, Microsoft.DirectX.Direct3D.CreateFlags.SoftwareVertexProcessing, 
                    new Microsoft.DirectX.Direct3D.PresentParameters[] { ZestawParametrow });

                // The buffer is built on the new device, so this must follow device creation.
                this.wierzcholki = this.UtworzBuforWierzch(ref this.urzadzenie);
                Result = true;
            }
            catch (Microsoft.DirectX.DirectXException e)
            {
                Borland.Delphi.Units.System.CurrentException = e;
                Result = false;
                Borland.Delphi.Units.System.CurrentException = null;
            }
            return Result;
        }
        public void Rysuj()
        {
            if (this.urzadzenie != null)
            {
                // Clears colour to white and depth to 1.0, the far plane, so every sphere pixel
                // passes the depth test.
                this.urzadzenie.Clear(Microsoft.DirectX.Direct3D.ClearFlags.ZBuffer | Microsoft.DirectX.Direct3D.ClearFlags.Target, 
                    System.Drawing.Color.White, 1F, 0);
                this.urzadzenie.BeginScene();
                // The matrices and the light are applied again on every frame, inside the scene.
                this.UstawMacierze();
                this.UstawSwiatla();
                this.urzadzenie.SetStreamSource(0, this.wierzcholki, 0);
                // A triangle strip of n triangles uses n + 2 vertices, so 4998 triangles consume
                // vertices 0 to 4999. That is exactly the 5000 that WypelnijBuforWierzch fills.
                this.urzadzenie.DrawPrimitives(Microsoft.DirectX.Direct3D.PrimitiveType.TriangleStrip, 0, 4998);
                this.urzadzenie.EndScene();
                this.urzadzenie.Present();
            }
        }

        internal Microsoft.DirectX.Direct3D.VertexBuffer UtworzBuforWierzch(ref Microsoft.DirectX.Direct3D.Device urzadzenie)
        {
            // The device's vertex format must match the PositionNormalColored layout of the
            // buffer.
            urzadzenie.VertexFormat = Microsoft.DirectX.Direct3D.VertexFormats.Position | Microsoft.DirectX.Direct3D.VertexFormats.Normal | Microsoft.DirectX.Direct3D.VertexFormats.Diffuse;

            // WriteOnly in the Default pool: the buffer is only filled, never read back, and a
            // device reset loses its contents.
            Microsoft.DirectX.Direct3D.VertexBuffer bufor = new Microsoft.DirectX.Direct3D.VertexBuffer(typeof(Microsoft.DirectX.Direct3D.CustomVertex.PositionNormalColored), 10000, 
                urzadzenie, Microsoft.DirectX.Direct3D.Usage.WriteOnly, Microsoft.DirectX.Direct3D.VertexFormats.Position
                 | Microsoft.DirectX.Direct3D.VertexFormats.Normal | Microsoft.DirectX.Direct3D.VertexFormats.Diffuse, 
                Microsoft.DirectX.Direct3D.Pool.Default);

            this.WypelnijBuforWierzch(ref bufor);
            // A device reset (a resize) hands the default-pool buffer back empty, so it is filled again.
            bufor.Created += delegate { this.WypelnijBuforWierzch(ref bufor); };
            return bufor;
        }
        internal void WypelnijBuforWierzch(ref Microsoft.DirectX.Direct3D.VertexBuffer bufor)
        {
            int j;
            int i;
            double theta;
            double phi;
            Microsoft.DirectX.Direct3D.CustomVertex.PositionNormalColored[] wierzcholki = new Microsoft.DirectX.Direct3D.CustomVertex.PositionNormalColored[10000];
            // Lock with offset 0 and size 0 locks the whole buffer, which stays locked until
            // Unlock below.
            Microsoft.DirectX.GraphicsStream Stream = bufor.Lock(0, 0, 0);
            int ii = 0;
            do
            {
                // Each band ii holds 50 vertex pairs, which is 100 vertices, so it starts at ii ×
                // 100 (ii = 3 starts at 300). 50 bands fill the first 5000 of the 10000 elements.
                i = (ii << 1) * 50;
                j = 0;
                do
                {
                    // theta steps latitude by π/49 per band and theta1 is the next band's
                    // latitude. phi steps longitude by 2π/49, so j = 49 gives 2π and closes the
                    // ring where j = 0 began.
                    theta = Math.PI * ii / 49.0;
                    double theta1 = Math.PI * (ii + 1) / 49.0;
                    phi = 2 * Math.PI * j / 49.0;
                    // Each pair is one point on ring theta and one on ring theta1 at the same
                    // longitude, so alternating them zigzags a strip between the two rings.
                    // Because sin²θ + cos²θ = 1 the point lies on the unit sphere, and its
                    // position doubles as the outward normal.
                    wierzcholki[i + 2 * j].Position = new Microsoft.DirectX.Vector3((float)(Math.Sin(theta) * Math.Cos(phi)), (float)(Math.Sin(theta) * Math.Sin(phi)), (float)(Math.Cos(theta)));
                    wierzcholki[i + 2 * j].Normal = wierzcholki[i + 2 * j].Position;
                    wierzcholki[i + 2 * j].Color = System.Drawing.Color.Blue.ToArgb();
                    wierzcholki[i + 2 * j + 1].Position = new Microsoft.DirectX.Vector3((float)(Math.Sin(theta1) * Math.Cos(phi)), (float)(Math.Sin(theta1) * Math.Sin(phi)), (float)(Math.Cos(theta1)));
                    wierzcholki[i + 2 * j + 1].Normal = wierzcholki[i + 2 * j + 1].Position;
                    wierzcholki[i + 2 * j + 1].Color = System.Drawing.Color.Blue.ToArgb();
                    j = j + 1;
                } while (j != 50);
                ii = ii + 1;
            } while (ii != 50);
            // Writes all 10000 elements into the locked range, including the second half, which is
            // left at its zero defaults.
            Stream.Write(wierzcholki);
            bufor.Unlock();
        }
        internal void UstawMacierze()
        {
            // The camera sits at z = -5, looks at the origin and has y up, so the unit sphere lies
            // 4 to 6 units away.
            this.urzadzenie.Transform.View = Microsoft.DirectX.Matrix.LookAtLH(new Microsoft.DirectX.Vector3(0.0F, 0.0F, -5.0F), 
                new Microsoft.DirectX.Vector3(0.0F, 0.0F, 0.0F), new Microsoft.DirectX.Vector3(0.0F, 1.0F, 0.0F));
            // Uses a 45° field of view, an aspect ratio fixed at 1.0 and a depth range of 1 to
            // 100, which contains the sphere's distance of 4 to 6.
            this.urzadzenie.Transform.Projection = Microsoft.DirectX.Matrix.PerspectiveFovLH(Microsoft.DirectX.Direct3D.Geometry.DegreeToRadian(45.0F), 
                1.0F, 1.0F, 100.0F);
        }
        internal void UstawSwiatla()
        {
            // Light 0 shines white along (0, 1, 1); Update commits the changed properties to the
            // device before the light is enabled.
            this.urzadzenie.Lights[0].Diffuse = System.Drawing.Color.White;
            this.urzadzenie.Lights[0].Type = LightType.Directional;
            this.urzadzenie.Lights[0].Direction = new Microsoft.DirectX.Vector3(0.0F, 1.0F, 1.0F);
            this.urzadzenie.Lights[0].Update();
            this.urzadzenie.Lights[0].Enabled = true;
        }

        static TWinForm()
        {
            // Forces the unit class's constructor before any TWinForm member runs; that
            // constructor in turn initializes Borland.Delphi.Units.System.
            RuntimeHelpers.RunClassConstructor(typeof(WinForm.Units.WinForm).TypeHandle);
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaTWinForm : Borland.Delphi.a
        {
            /// <summary>
            /// Singleton, set once by the static constructor below.
            /// </summary>
            public static TWinForm.MetaTWinForm Instance;
            public MetaTWinForm()
            {
                // FInstanceTypeHandle comes from the base class and points this instance at
                // TWinForm.
                this.FInstanceTypeHandle = typeof(TWinForm).TypeHandle;
            }

            static MetaTWinForm()
            {
                TWinForm.MetaTWinForm.Instance = new TWinForm.MetaTWinForm();
                // Also triggers TWinForm's class constructor, and through it the unit
                // initialization chain.
                RuntimeHelpers.RunClassConstructor(typeof(TWinForm).TypeHandle);
            }
            /// <summary>
            /// Factory that returns a new form on each call.
            /// </summary>
            public virtual object CreateInstance()
            {
                return new TWinForm();
            }
        }
    }
} // WinForm
