namespace WinForm;

[Borland.Delphi.TUnitName("WinForm")]
public class TWinForm : System.Windows.Forms.Form
{
    private System.ComponentModel.Container Components;

    internal Microsoft.DirectX.Direct3D.Device urzadzenie;

    internal Microsoft.DirectX.Direct3D.VertexBuffer wierzcholki;

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        base.ClientSize = new System.Drawing.Size(592, 566);
        this.Name = "TWinForm";
        this.Text = "DirectX.NET Przykład 2";
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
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
        if (Disposing && urzadzenie != null)
        {
            urzadzenie.Dispose();
        }
        base.Dispose(Disposing);
    }

    public TWinForm()
    {
        //
        // Required for Windows Form Designer support
        //
        this.InitializeComponent();
    }

    public bool InicjujGrafike()
    {
        //  Funkcja inicjuje możliwości MDX
        try
        {
            Microsoft.DirectX.Direct3D.PresentParameters praw_pr = new Microsoft.DirectX.Direct3D.PresentParameters
            {
                Windowed = true,
                SwapEffect = Microsoft.DirectX.Direct3D.SwapEffect.Discard
            };

            // A DirectXException here, for example with no hardware device on adapter 0, makes the
            // method return false.
            urzadzenie = new Microsoft.DirectX.Direct3D.Device(0, Microsoft.DirectX.Direct3D.DeviceType.Hardware, this.Handle, Microsoft.DirectX.Direct3D.CreateFlags.SoftwareVertexProcessing, new[] { praw_pr });
            wierzcholki = UtworzBuforWierzch(ref urzadzenie);

            return true;
        }
        catch (Microsoft.DirectX.DirectXException)
        {
            return false;
        }
    }

    public void Rysuj()
    {
        // There is no device to draw with until initialization succeeds.
        if (urzadzenie != null)
        {
            //czyszczenie ekranu na kolor bialy
            urzadzenie.Clear(Microsoft.DirectX.Direct3D.ClearFlags.Target, System.Drawing.Color.White, 1.0f, 0);
            urzadzenie.BeginScene();
            //  ustalenie źródła wierzchołków
            urzadzenie.SetStreamSource(0, wierzcholki, 0);
            //  wykonanie operacji rysujących
            urzadzenie.DrawPrimitives(Microsoft.DirectX.Direct3D.PrimitiveType.TriangleList, 0, 1);
            //  zakończenie fragmentu sceny
            urzadzenie.EndScene();
            // wyświetlenie nowej zawartości bufora
            urzadzenie.Present();
        }
    }

    //  tworzenie bufora wierzchołków na trójkąt zdefiniowany we wsp. ekranowych
    internal Microsoft.DirectX.Direct3D.VertexBuffer UtworzBuforWierzch(ref Microsoft.DirectX.Direct3D.Device urzadzenie)
    {
        // The device format must match the TransformedColored buffer layout so the stream is read
        // as pixel positions with colours.
        urzadzenie.VertexFormat = Microsoft.DirectX.Direct3D.CustomVertex.TransformedColored.Format;
        Microsoft.DirectX.Direct3D.VertexBuffer bufor;

        bufor = new Microsoft.DirectX.Direct3D.VertexBuffer(typeof(Microsoft.DirectX.Direct3D.CustomVertex.TransformedColored), 3, urzadzenie, Microsoft.DirectX.Direct3D.Usage.WriteOnly, Microsoft.DirectX.Direct3D.CustomVertex.TransformedColored.Format, Microsoft.DirectX.Direct3D.Pool.Default);

        WypelnijBuforWierzch(ref bufor);
        // A device reset (a resize) hands the default-pool buffer back empty, so it is filled again.
        bufor.Created += delegate { WypelnijBuforWierzch(ref bufor); };

        return bufor;
    }

    internal void WypelnijBuforWierzch(ref Microsoft.DirectX.Direct3D.VertexBuffer bufor)
    {
        Microsoft.DirectX.GraphicsStream gs;
        Microsoft.DirectX.Direct3D.CustomVertex.TransformedColored[] wierzch = new Microsoft.DirectX.Direct3D.CustomVertex.TransformedColored[3];

        // Offset and size 0 lock the whole buffer, which must be unlocked before drawing.
        gs = bufor.Lock(0, 0, Microsoft.DirectX.Direct3D.LockFlags.None);

        // Transformed vertices are window pixels taken from the client size when the buffer is
        // filled, at creation and after each device reset (a resize). For 592x566 this gives (296,
        // 141.5), (444, 424.5) and (148, 424.5).
        wierzch[0] = new Microsoft.DirectX.Direct3D.CustomVertex.TransformedColored((float)ClientSize.Width / 2, (float)ClientSize.Height / 4, 1.0f, 1.0f, System.Drawing.Color.Red.ToArgb());
        // The order top, bottom right, bottom left runs clockwise on screen, so the default
        // counter-clockwise culling keeps the triangle visible.
        wierzch[1] = new Microsoft.DirectX.Direct3D.CustomVertex.TransformedColored((float)(ClientSize.Width * 3 / 4.0), (float)(ClientSize.Height * 3 / 4.0), 1.0f, 1.0f, System.Drawing.Color.Green.ToArgb());
        wierzch[2] = new Microsoft.DirectX.Direct3D.CustomVertex.TransformedColored((float)ClientSize.Width / 4, (float)(ClientSize.Height * 3 / 4.0), 1.0f, 1.0f, System.Drawing.Color.Blue.ToArgb());

        gs.Write(wierzch);

        bufor.Unlock();
    }
}
