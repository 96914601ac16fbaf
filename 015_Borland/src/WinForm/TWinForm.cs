/*
 * Shows a full-screen Direct3D scene in a Windows Forms window, loading a mesh with its materials
 * and textures and drawing it turning under one directional light. InicjujGrafike must succeed
 * first, because Rysuj does nothing while the device field is null; each Rysuj call draws one
 * frame. Rysuj sets and clears urzadzUtracone around TestCooperativeLevel, Reset and Present.
 * Device events release the mesh and textures on loss and reload them on reset. Index i of
 * materialy and tekstury pairs with DrawSubset(i).
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace WinForm
{
    [global::Borland.Delphi.TUnitName("WinForm")]
    public class TWinForm : Form
    {
        private Container Components;
        /// <summary>
        /// Null until InicjujGrafike succeeds, and null again after an attempt that fails once the
        /// device exists.
        /// </summary>
        internal Device urzadzenie;
        internal Mesh siatka;
        internal Material[] materialy;
        /// <summary>
        /// A slot stays null for a subset whose material names no texture.
        /// </summary>
        internal Texture[] tekstury;
        /// <summary>
        /// Set when Present reports device loss, and cleared only after Reset succeeds.
        /// </summary>
        internal bool urzadzUtracone;
        /// <summary>
        /// Kept so that Reset can pass the same parameters used to create the device.
        /// </summary>
        internal PresentParameters parametry;

        private void InitializeComponent()
        {
            base.AutoScaleBaseSize = new Size(5, 13);
            base.ClientSize = new Size(592, 566);
            base.Name = "TWinForm";
            this.Text = "DirectX.NET Przykład 14";
            base.KeyUp += new KeyEventHandler(this.TWinForm_KeyUp);
        }

        private void TWinForm_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                base.Close();
            }
        }

        /// <summary>
        /// Textures and mesh are released before the device that created them.
        /// </summary>
        protected override void Dispose(bool Disposing)
        {
            if (Disposing && (this.Components != null))
            {
                this.Components.Dispose();
            }
            if (Disposing && (this.urzadzenie != null))
            {
                this.ZwolnijTekstury();
                this.siatka.Dispose();
                this.urzadzenie.Dispose();
            }
            base.Dispose(Disposing);
        }

        public TWinForm()
        {
            this.InitializeComponent();
        }

        public bool InicjujGrafike()
        {
            bool flag;
            try
            {
                // The back buffer copies the default adapter's current mode, so a 1024 by 768
                // desktop gives a 1024 by 768 full-screen buffer in the same format.
                DisplayMode currentDisplayMode = Manager.Adapters[Manager.Adapters.Default.Adapter].CurrentDisplayMode;
                this.parametry = new PresentParameters();
                this.parametry.BackBufferFormat = currentDisplayMode.Format;
                this.parametry.BackBufferWidth = currentDisplayMode.Width;
                this.parametry.BackBufferHeight = currentDisplayMode.Height;
                this.parametry.Windowed = false;
                this.parametry.SwapEffect = SwapEffect.Discard;
                // This 16-bit depth buffer is what the ZBuffer flag in Rysuj clears each frame.
                this.parametry.EnableAutoDepthStencil = true;
                this.parametry.AutoDepthStencilFormat = DepthFormat.D16;
                this.urzadzenie = new Device(0, DeviceType.Hardware, this.Handle, CreateFlags.SoftwareVertexProcessing, new PresentParameters[] { this.parametry });
                // Handlers are attached before the mesh loads, so any later loss and reset release
                // and reload it.
                this.urzadzenie.DeviceResizing += new CancelEventHandler(this.ZablokujResize);
                this.urzadzenie.DeviceLost += new EventHandler(this.ZwolnijZasoby);
                this.urzadzenie.DeviceReset += new EventHandler(this.ResetujUrzadzenie);
                this.UstawUrzadzenie();
                flag = true;
            }
            catch (DirectXException exception1)
            {
                // CurrentException holds the caught exception only while the handler runs and is
                // cleared before leaving it, here and in Rysuj.
                global::Borland.Delphi.Units.System.CurrentException = exception1;
                // A mesh or texture that fails to load releases the device already created.
                if (this.urzadzenie != null)
                {
                    this.urzadzenie.Dispose();
                    this.urzadzenie = null;
                }
                flag = false;
                global::Borland.Delphi.Units.System.CurrentException = null;
            }
            return flag;
        }

        public void Rysuj()
        {
            if (this.urzadzenie != null)
            {
                // While the device is lost, TestCooperativeLevel decides the path.
                // DeviceLostException means the device cannot be restored yet, so the frame is
                // skipped. DeviceNotResetException means Reset may be tried, and only a successful
                // Reset clears the flag.
                if (this.urzadzUtracone)
                {
                    try
                    {
                        this.urzadzenie.TestCooperativeLevel();
                    }
                    catch (Microsoft.DirectX.Direct3D.DeviceLostException exception1)
                    {
                        global::Borland.Delphi.Units.System.CurrentException = exception1;
                        global::Borland.Delphi.Units.System.CurrentException = null;
                    }
                    catch (DeviceNotResetException exception2)
                    {
                        global::Borland.Delphi.Units.System.CurrentException = exception2;
                        try
                        {
                            this.urzadzenie.Reset(new PresentParameters[] { this.parametry });
                            this.urzadzUtracone = false;
                        }
                        catch (Microsoft.DirectX.Direct3D.DeviceLostException exception3)
                        {
                            global::Borland.Delphi.Units.System.CurrentException = exception3;
                            global::Borland.Delphi.Units.System.CurrentException = null;
                        }
                        global::Borland.Delphi.Units.System.CurrentException = null;
                    }
                }
                if (!this.urzadzUtracone)
                {
                    // Clears to white with depth 1 and stencil 0, then sets the matrices and light
                    // inside the scene before drawing, every frame.
                    this.urzadzenie.Clear(ClearFlags.Target | ClearFlags.ZBuffer, Color.White, 1f, 0);
                    this.urzadzenie.BeginScene();
                    this.UstawMacierze();
                    this.UstawSwiatla();
                    this.RysujSiatke();
                    this.urzadzenie.EndScene();
                    try
                    {
                        // Present is where loss shows up during normal drawing; setting the flag
                        // sends the next call down the recovery path above.
                        this.urzadzenie.Present();
                    }
                    catch (Microsoft.DirectX.Direct3D.DeviceLostException exception4)
                    {
                        global::Borland.Delphi.Units.System.CurrentException = exception4;
                        this.urzadzUtracone = true;
                        global::Borland.Delphi.Units.System.CurrentException = null;
                    }
                }
            }
        }

        /// <summary>
        /// Loads the mesh with index data in system memory and managed vertex data, then builds one
        /// material and at most one texture per material entry. Texture names are resolved against
        /// the mesh file's directory; for a bare name such as bigship1.x they stay relative to the
        /// current directory.
        /// </summary>
        internal void UtworzSiatke(string sciezka)
        {
            int ostatni;
            ExtendedMaterial[] materialArray;
            this.siatka = Mesh.FromFile(sciezka, MeshFlags.IbSystemMem | MeshFlags.VbManaged, this.urzadzenie, out materialArray);
            // Textures from an earlier load are disposed before the arrays are resized to the new
            // material count.
            if (this.tekstury != null)
            {
                this.ZwolnijTekstury();
            }
            int liczba = (materialArray == null) ? 0 : materialArray.Length;
            Array.Resize(ref this.tekstury, liczba);
            Array.Resize(ref this.materialy, liczba);
            int index = 0;
            // ostatni is the last index and koniec becomes the count, so the do-while runs only
            // for a non-empty array; with three materials it visits 0, 1 and 2. RysujSiatke and
            // ZwolnijTekstury use the same pattern.
            int koniec = ostatni = (((materialArray == null) ? 0 : materialArray.Length) - 1);
            if (ostatni >= index)
            {
                koniec++;
                do
                {
                    // A null or empty TextureFilename compares equal to null in CompareStrings, so subsets
                    // without a texture get no file load and keep a null slot.
                    if (global::Borland.Delphi.Units.System.CompareStrings(materialArray[index].TextureFilename, null) != 0)
                    {
                        string filename = Path.Combine(Path.GetDirectoryName(sciezka), materialArray[index].TextureFilename);
                        this.tekstury[index] = TextureLoader.FromFile(this.urzadzenie, filename);
                    }
                    this.materialy[index] = materialArray[index].Material3D;
                    // Ambient is copied from diffuse so that the grey scene ambient set in
                    // UstawSwiatla lights each subset in its own colour.
                    this.materialy[index].Ambient = this.materialy[index].Diffuse;
                    index++;
                }
                while (index != koniec);
            }
        }

        internal void RysujSiatke()
        {
            int ostatni;
            int index = 0;
            int koniec = ostatni = (((this.materialy == null) ? 0 : this.materialy.Length) - 1);
            if (ostatni >= index)
            {
                koniec++;
                do
                {
                    if (this.tekstury[index] != null)
                    {
                        this.urzadzenie.SetTexture(0, this.tekstury[index]);
                    }
                    this.urzadzenie.Material = this.materialy[index];
                    this.siatka.DrawSubset(index);
                    index++;
                }
                while (index != koniec);
            }
        }

        internal void ZwolnijTekstury()
        {
            if (this.tekstury != null)
            {
                int ostatni;
                int index = 0;
                int koniec = ostatni = (((this.tekstury == null) ? 0 : this.tekstury.Length) - 1);
                if (ostatni >= index)
                {
                    koniec++;
                    do
                    {
                        if (this.tekstury[index] != null)
                        {
                            this.tekstury[index].Dispose();
                        }
                        index++;
                    }
                    while (index != koniec);
                }
            }
        }

        internal void UstawMacierze()
        {
            // Yaw and pitch in radians grow with elapsed milliseconds at different rates; after
            // 10,000 ms yaw is 2.0 and pitch is about 3.21.
            double katY = Environment.TickCount / 5000.0;
            double katX = Environment.TickCount / 3120.0;
            this.urzadzenie.Transform.World = Matrix.RotationYawPitchRoll((float) katY, (float) katX, 0f);
            // The camera sits 25 units back on the z axis looking at the origin, inside the 1 to
            // 50 depth range of the 45-degree, square-aspect projection below.
            this.urzadzenie.Transform.View = Matrix.LookAtLH(new Vector3(0f, 0f, -25f), new Vector3(0f, 0f, 0f), new Vector3(0f, 1f, 0f));
            this.urzadzenie.Transform.Projection = Matrix.PerspectiveFovLH(0.7853982f, 1f, 1f, 50f);
        }

        internal void UstawSwiatla()
        {
            // Light 0 shines right, down and away from the camera, and Update is called before
            // Enabled. The grey ambient combines with each material's ambient.
            this.urzadzenie.RenderState.Lighting = true;
            this.urzadzenie.Lights[0].Diffuse = Color.White;
            this.urzadzenie.Lights[0].Specular = Color.White;
            this.urzadzenie.Lights[0].Type = LightType.Directional;
            this.urzadzenie.Lights[0].Direction = new Vector3(1f, -1f, 3f);
            this.urzadzenie.Lights[0].Update();
            this.urzadzenie.Lights[0].Enabled = true;
            this.urzadzenie.RenderState.Ambient = Color.FromArgb(100, 100, 100);
            this.urzadzenie.RenderState.SpecularEnable = true;
        }

        internal void UstawUrzadzenie()
        {
            this.UtworzSiatke(@"bigship1.x");
        }

        /// <summary>
        /// Handles DeviceLost; ResetujUrzadzenie, the DeviceReset handler, reloads the mesh and
        /// textures through UstawUrzadzenie and UtworzSiatke.
        /// </summary>
        internal void ZwolnijZasoby(object sender, EventArgs e)
        {
            this.ZwolnijTekstury();
            this.siatka.Dispose();
        }

        internal void ResetujUrzadzenie(object sender, EventArgs e)
        {
            this.UstawUrzadzenie();
        }

        internal void ZablokujResize(object sender, CancelEventArgs e)
        {
            // Cancelling stops the device from resetting itself when the window is resized.
            e.Cancel = true;
        }

        /// <summary>
        /// Running the WinForm unit's class constructor also runs the System unit's, so its static
        /// state is set before any form exists.
        /// </summary>
        static TWinForm()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::WinForm.Units.WinForm).TypeHandle);
        }

        /// <summary>
        /// The static constructor creates Instance and also runs TWinForm's class constructor;
        /// CreateInstance builds a form with the parameterless constructor.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class MetaTWinForm : global::Borland.Delphi.a
        {
            public static TWinForm.MetaTWinForm Instance;

            public MetaTWinForm()
            {
                this.FInstanceTypeHandle = typeof(TWinForm).TypeHandle;
            }

            static MetaTWinForm()
            {
                TWinForm.MetaTWinForm.Instance = new TWinForm.MetaTWinForm();
                RuntimeHelpers.RunClassConstructor(typeof(TWinForm).TypeHandle);
            }

            public virtual object CreateInstance()
            {
                return new TWinForm();
            }
        }
    }
}
