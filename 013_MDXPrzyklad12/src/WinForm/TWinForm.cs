/*
 * Window that draws a spot-lit blue sphere with Direct3D. InicjujGrafike must succeed before
 * anything is drawn: it creates the device with a 16-bit depth buffer and the vertex buffer that
 * holds the sphere as one triangle strip. Each Rysuj call clears the frame, sets the camera, light
 * and material again, draws the strip and presents the result. The light's position comes from the
 * system tick count, so it circles in front of the sphere from frame to frame.
 */
namespace WinForm
{
    [Borland.Delphi.TUnitName("WinForm")]
    public class TWinForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.Container Components;
        
        internal Microsoft.DirectX.Direct3D.Device urzadzenie;
        
        internal Microsoft.DirectX.Direct3D.VertexBuffer wierzcholki;
        
        private void InitializeComponent()
        {
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(592, 566);
            this.Name = "TWinForm";
            this.Text = "DirectX.NET Przykład 12";
        }
        
        /// <summary>
        /// Disposes the component container only on an explicit dispose, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool Disposing)
        {
            if (Disposing)
            {
                if ((this.Components != null))
                {
                    this.Components.Dispose();
                }
            }
            base.Dispose(Disposing);
        }
        
        public TWinForm()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Returns false when setup raises a DirectXException; exceptions of other types pass to
        /// the caller.
        /// </summary>
        public bool InicjujGrafike()
        {
            Microsoft.DirectX.Direct3D.PresentParameters parametry;
            bool result;
            
            try
            {
                parametry = new Microsoft.DirectX.Direct3D.PresentParameters();
                parametry.Windowed = true;
                parametry.SwapEffect = Microsoft.DirectX.Direct3D.SwapEffect.Discard;
                // Rysuj clears a Z buffer, so the device needs one; it keeps the far side of the
                // sphere from drawing over the near side.
                parametry.EnableAutoDepthStencil = true;
                parametry.AutoDepthStencilFormat = Microsoft.DirectX.Direct3D.DepthFormat.D16;
                // Adapter 0 with hardware rasterizing, vertex transform and lighting done in
                // software; the form's handle is the window drawn into.
                this.urzadzenie = new Microsoft.DirectX.Direct3D.Device(0, Microsoft.DirectX.Direct3D.DeviceType.Hardware, this.Handle, Microsoft.DirectX.Direct3D.CreateFlags.SoftwareVertexProcessing, new Microsoft.DirectX.Direct3D.PresentParameters[] {
                            parametry});
                this.wierzcholki = UtworzBuforWierzch(ref this.urzadzenie);
                result = true;
            }
            catch (Microsoft.DirectX.DirectXException e)
            {
                Borland.Delphi.Units.System.CurrentException = e;
                result = false;
                Borland.Delphi.Units.System.CurrentException = null;
            }
            return result;
        }
        
        public void Rysuj()
        {
            if ((this.urzadzenie != null))
            {
                // Colour is cleared to white and depth to 1, the farthest value.
                this.urzadzenie.Clear(Microsoft.DirectX.Direct3D.ClearFlags.Target | Microsoft.DirectX.Direct3D.ClearFlags.ZBuffer, System.Drawing.Color.White, 1F, 0);
                this.urzadzenie.BeginScene();
                UstawMacierze();
                UstawSwiatla();
                UstawMaterial();
                this.urzadzenie.SetStreamSource(0, this.wierzcholki, 0);
                // A strip of n vertices gives n - 2 triangles, so 4998 triangles use exactly the
                // 5000 vertices the fill loop writes, indices 0 to 4999.
                this.urzadzenie.DrawPrimitives(Microsoft.DirectX.Direct3D.PrimitiveType.TriangleStrip, 0, 4998);
                this.urzadzenie.EndScene();
                this.urzadzenie.Present();
            }
        }
        
        /// <summary>
        /// Sets the fixed-function vertex format to position plus normal, matching PositionNormal,
        /// then makes a write-only buffer of 10000 such vertices in the default pool and fills it.
        /// </summary>
        internal Microsoft.DirectX.Direct3D.VertexBuffer UtworzBuforWierzch(ref Microsoft.DirectX.Direct3D.Device urzadzenie)
        {
            Microsoft.DirectX.Direct3D.VertexBuffer bufor;
            
            urzadzenie.VertexFormat = Microsoft.DirectX.Direct3D.VertexFormats.Normal | Microsoft.DirectX.Direct3D.VertexFormats.Position;
            bufor = new Microsoft.DirectX.Direct3D.VertexBuffer(typeof(Microsoft.DirectX.Direct3D.CustomVertex.PositionNormal), 10000, urzadzenie, Microsoft.DirectX.Direct3D.Usage.WriteOnly, Microsoft.DirectX.Direct3D.CustomVertex.PositionNormal.Format, Microsoft.DirectX.Direct3D.Pool.Default);
            WypelnijBuforWierzch(ref bufor);
            // A device reset (a resize) hands the default-pool buffer back empty, so it is filled again.
            bufor.Created += delegate { WypelnijBuforWierzch(ref bufor); };
            return bufor;
        }
        
        /// <summary>
        /// Builds a unit sphere as 50 latitude bands of 50 vertex pairs; each pair holds one
        /// longitude Psi on the band's upper edge Fi1 and lower edge Fi2, so the pairs zig-zag into
        /// a triangle strip. Every point lies at distance 1 from the origin, so its position is
        /// also its outward unit normal.
        /// </summary>
        internal void WypelnijBuforWierzch(ref Microsoft.DirectX.Direct3D.VertexBuffer bufor)
        {
            int W;
            int I;
            double Psi;
            double Fi1;
            double Fi2;
            Microsoft.DirectX.Direct3D.CustomVertex.PositionNormal[] tablica = new Microsoft.DirectX.Direct3D.CustomVertex.PositionNormal[10000];
            // Offset and size 0 lock the whole buffer.
            Microsoft.DirectX.GraphicsStream s = bufor.Lock(0, 0, 0);
            {
                W = 0;
                do
                {
                    {
                        // Each band takes 2 * 50 = 100 slots: for W = 1, K = 3 the pair goes to
                        // slots 106 and 107.
                        I = (W << 1) * (50);
                        {
                            int K = 0;
                            int KMax = 49;
                            if (K <= KMax)
                            {
                                do
                                {
                                    {
                                        Fi1 = System.Math.PI * W / 49;
                                        // The lower edge of band W is the upper edge of band W +
                                        // 1, so bands share rows of points.
                                        Fi2 = System.Math.PI * (W + 1) / 49;
                                        // K = 49 gives Psi = 2π, repeating the K = 0 point so each
                                        // band closes its ring; a band's last point then equals
                                        // the next band's first, and the triangles at the join
                                        // have zero area.
                                        Psi = 2 * System.Math.PI * K / 49;
                                        tablica[I+(2 * K)].Position = new Microsoft.DirectX.Vector3((float)(System.Math.Sin(Fi1) * System.Math.Cos(Psi)), (float)(System.Math.Sin(Fi1) * System.Math.Sin(Psi)), (float)System.Math.Cos(Fi1));
                                        tablica[I+(2 * K)].Normal = tablica[I+(2 * K)].Position;
                                        tablica[I+(2 * K) + 1].Position = new Microsoft.DirectX.Vector3((float)(System.Math.Sin(Fi2) * System.Math.Cos(Psi)), (float)(System.Math.Sin(Fi2) * System.Math.Sin(Psi)), (float)System.Math.Cos(Fi2));
                                        tablica[I+(2 * K) + 1].Normal = tablica[I+(2 * K) + 1].Position;
                                    }
                                    K = K + 1;
                                }
                                while (K != KMax + 1);
                            }
                        }
                    }
                    W = W + 1;
                }
                while (W != 50);
            }
            // Writes all 10000 entries; the slots past 4999 stay zeroed structs.
            s.Write(tablica);
            bufor.Unlock();
        }
        
        internal void UstawMacierze()
        {
            // Camera at z = -5 looks at the origin with +Y up, in left-handed coordinates.
            this.urzadzenie.Transform.View = Microsoft.DirectX.Matrix.LookAtLH(new Microsoft.DirectX.Vector3(0F, 0F, -5F), new Microsoft.DirectX.Vector3(0F, 0F, 0F), new Microsoft.DirectX.Vector3(0F, 1F, 0F));
            // 45-degree field of view, aspect ratio 1, near and far planes at 1 and 100.
            this.urzadzenie.Transform.Projection = Microsoft.DirectX.Matrix.PerspectiveFovLH(Microsoft.DirectX.Direct3D.Geometry.DegreeToRadian(45F), 1F, 1F, 100F);
        }
        
        internal void UstawSwiatla()
        {
            this.urzadzenie.Lights[0].Diffuse = System.Drawing.Color.White;
            this.urzadzenie.Lights[0].Specular = System.Drawing.Color.White;
            this.urzadzenie.Lights[0].Ambient = System.Drawing.Color.White;
            this.urzadzenie.Lights[0].Type = Microsoft.DirectX.Direct3D.LightType.Spot;
            // The angle TickCount / 500 radians moves the light round a unit circle in the plane z
            // = -2, one turn about every 3.14 seconds (2π × 500 ms).
            this.urzadzenie.Lights[0].Position = new Microsoft.DirectX.Vector3((float)System.Math.Cos(System.Environment.TickCount / 500.0), (float)System.Math.Sin(System.Environment.TickCount / 500.0), -2F);
            // Negating the position aims the spot at the origin, the sphere's centre.
            this.urzadzenie.Lights[0].Direction = -this.urzadzenie.Lights[0].Position;
            // The light sits √5 ≈ 2.24 from the centre, so the sphere's near surface, about 1.24
            // away, is within range 3.
            this.urzadzenie.Lights[0].Range = 3F;
            this.urzadzenie.Lights[0].Attenuation0 = 1F;
            this.urzadzenie.Lights[0].Attenuation1 = 0.1F;
            this.urzadzenie.Lights[0].InnerConeAngle = 0.5F;
            this.urzadzenie.Lights[0].OuterConeAngle = 2F;
            this.urzadzenie.Lights[0].Falloff = 5F;
            // Commits the changed settings to the device; it runs every frame because the position
            // changes.
            this.urzadzenie.Lights[0].Update();
            this.urzadzenie.Lights[0].Enabled = true;
            this.urzadzenie.RenderState.SpecularEnable = true;
            // Global ambient grey, scaled by the material's ambient colour.
            this.urzadzenie.RenderState.Ambient = System.Drawing.Color.FromArgb(100, 100, 100);
        }
        
        internal void UstawMaterial()
        {
            Microsoft.DirectX.Direct3D.Material material = new Microsoft.DirectX.Direct3D.Material();
            material.Diffuse = System.Drawing.Color.Blue;
            material.Ambient = System.Drawing.Color.Gray;
            material.Specular = System.Drawing.Color.White;
            // A high specular power gives a small, tight highlight.
            material.SpecularSharpness = 100F;
            this.urzadzenie.Material = material;
        }
    }
}
