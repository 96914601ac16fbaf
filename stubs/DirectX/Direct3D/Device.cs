// Stand-in for Managed DirectX's Microsoft.DirectX.Direct3D.Device and what it is set up with
// (PresentParameters, Manager's adapters, transforms, lights, material, render states, the device
// events and the lost-device exceptions). No renderer: the device keeps what the program hands it,
// and Clear paints its window's client area with the clear colour.
namespace Microsoft.DirectX.Direct3D
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using Microsoft.DirectX;

	public enum DeviceType { Hardware = 1 }
	[Flags] public enum CreateFlags { SoftwareVertexProcessing = 32 }
	public enum SwapEffect { Discard = 1 }
	public enum DepthFormat { D16 = 80 }
	public enum Format { X8R8G8B8 = 22, R5G6B5 = 23 }
	[Flags] public enum ClearFlags { Target = 1, ZBuffer = 2 }
	public enum PrimitiveType { TriangleList = 4, TriangleStrip = 5 }
	public enum LightType { Spot = 2, Directional = 3 }
	public enum Cull { None = 1 }

	public class PresentParameters
	{
		public bool Windowed;
		public SwapEffect SwapEffect;
		public bool EnableAutoDepthStencil;
		public DepthFormat AutoDepthStencilFormat;
		public Format BackBufferFormat;
		public int BackBufferWidth;
		public int BackBufferHeight;
	}

	public struct DisplayMode
	{
		public int Width;
		public int Height;
		public Format Format;
	}

	/// <summary>The one adapter: the primary screen.</summary>
	public class AdapterInformation
	{
		public int Adapter => 0;

		public DisplayMode CurrentDisplayMode
		{
			get
			{
				Screen screen = Screen.PrimaryScreen;
				return new DisplayMode { Width = screen.Bounds.Width, Height = screen.Bounds.Height, Format = screen.BitsPerPixel == 16 ? Format.R5G6B5 : Format.X8R8G8B8 };
			}
		}
	}

	public class AdapterListCollection
	{
		/// <summary>
		/// Only one adapter, the primary screen, is listed in this stub, whereas Direct3D lists
		/// every display adapter of the system.
		/// </summary>
		private readonly AdapterInformation[] adapters = { new AdapterInformation() };

		public AdapterInformation this[int index] => adapters[index];

		public AdapterInformation Default => adapters[0];
	}

	public sealed class Manager
	{
		public static AdapterListCollection Adapters { get; } = new AdapterListCollection();
	}

	public class Transforms
	{
		public Matrix World = Matrix.Identity;
		public Matrix View = Matrix.Identity;
		public Matrix Projection = Matrix.Identity;
	}

	public class Light
	{
		public LightType Type;
		public Color Diffuse;
		public Color Specular;
		public Color Ambient;
		public Vector3 Position;
		public Vector3 Direction;
		public float Range;
		public float Attenuation0;
		public float Attenuation1;
		public float InnerConeAngle;
		public float OuterConeAngle;
		public float Falloff;
		public bool Enabled;
		/// <summary>The settings the device lights with: those of the last Update.</summary>
		private Light committed;

		public void Update()
		{
			committed = (Light)MemberwiseClone();
		}
	}

	public class LightsCollection
	{
		private readonly Dictionary<int, Light> lights = new Dictionary<int, Light>();

		public Light this[int index]
		{
			get
			{
				if (!lights.ContainsKey(index)) lights[index] = new Light();
				return lights[index];
			}
		}
	}

	public struct Material
	{
		public Color Diffuse;
		public Color Ambient;
		public Color Specular;
		public float SpecularSharpness;
	}

	public class RenderStateManager
	{
		public bool Lighting = true;
		public bool SpecularEnable;
		public Color Ambient;
		public Cull CullMode;
	}

	public class DeviceLostException : DirectXException
	{
		public DeviceLostException() : base("The device is lost.") { }
	}

	public class DeviceNotResetException : DirectXException
	{
		public DeviceNotResetException() : base("The device is lost and can be reset now.") { }
	}

	public class Device : IDisposable
	{
		private readonly Control window;
		private PresentParameters presentParameters;
		/// <summary>A full-screen device is lost while its window is hidden or minimized; only Reset brings it back.</summary>
		private bool lost;
		private Color clearColor;
		private VertexBuffer streamSource;
		private (PrimitiveType type, int startVertex, int count) drawn;
		private readonly Texture[] textures = new Texture[8];
		/// <summary>The mesh subsets drawn in the current scene, each with the material and texture it was drawn with.</summary>
		private readonly List<(int subset, Material material, Texture texture)> subsets = new List<(int, Material, Texture)>();
		private int presented;

		public Device(int adapter, DeviceType deviceType, IntPtr renderWindowHandle, CreateFlags behaviorFlags, params PresentParameters[] presentationParameters)
		{
			// The handle must belong to a Windows Forms control in this stub, unlike Direct3D,
			// which renders into any window handle.
			window = Control.FromHandle(renderWindowHandle);
			if (window == null) throw new DirectXException("No window has the handle the device is to render into.");
			presentParameters = presentationParameters[0];
			window.Resize += Resize;
		}

		public event EventHandler DeviceLost;
		public event EventHandler DeviceReset;
		public event CancelEventHandler DeviceResizing;

		public VertexFormats VertexFormat { get; set; }
		public Transforms Transform { get; } = new Transforms();
		public LightsCollection Lights { get; } = new LightsCollection();
		public Material Material { get; set; }
		public RenderStateManager RenderState { get; private set; } = new RenderStateManager();

		private bool Hidden => !window.Visible || window is Form form && form.WindowState == FormWindowState.Minimized;

		/// <summary>
		/// This stub paints the window at once with GDI and ignores the depth and stencil values,
		/// whereas Direct3D clears the back buffer, which shows only after Present.
		/// </summary>
		public void Clear(ClearFlags flags, Color color, float zdepth, int stencil)
		{
			if ((flags & ClearFlags.Target) == 0) return;
			clearColor = color;
			using (Graphics graphics = window.CreateGraphics())
			using (Brush brush = new SolidBrush(color))
				graphics.FillRectangle(brush, window.ClientRectangle);
		}

		public void BeginScene()
		{
			subsets.Clear();
		}

		/// <summary>
		/// Empty in this stub, because nothing is drawn and there is no scene to finish.
		/// </summary>
		public void EndScene() { }

		public void Present()
		{
			if (!presentParameters.Windowed && Hidden) lost = true;
			if (lost) throw new DeviceLostException();
			presented++;
		}

		public void SetStreamSource(int streamNumber, VertexBuffer streamData, int offsetInBytes)
		{
			streamSource = streamData;
		}

		/// <summary>
		/// This stub only records the last call, whereas Direct3D draws the primitives from the
		/// stream source.
		/// </summary>
		public void DrawPrimitives(PrimitiveType primitiveType, int startVertex, int primitiveCount)
		{
			drawn = (primitiveType, startVertex, primitiveCount);
		}

		public void SetTexture(int stage, Texture texture)
		{
			textures[stage] = texture;
		}

		internal void DrawSubset(int attributeID)
		{
			subsets.Add((attributeID, Material, textures[0]));
		}

		public void TestCooperativeLevel()
		{
			if (!lost) return;
			if (Hidden) throw new DeviceLostException();
			throw new DeviceNotResetException();
		}

		/// <summary>Raises DeviceLost, takes the new parameters and the default render states, then raises DeviceReset.</summary>
		public void Reset(params PresentParameters[] presentationParameters)
		{
			if (Hidden) throw new DeviceLostException();
			DeviceLost?.Invoke(this, EventArgs.Empty);
			presentParameters = presentationParameters[0];
			RenderState = new RenderStateManager();
			lost = false;
			DeviceReset?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>A disposed device no longer follows its window.</summary>
		public void Dispose()
		{
			window.Resize -= Resize;
		}

		/// <summary>A resized window resets the device unless a DeviceResizing handler cancels it.</summary>
		private void Resize(object sender, EventArgs e)
		{
			if (Hidden || window.ClientSize.IsEmpty) return;
			CancelEventArgs args = new CancelEventArgs();
			DeviceResizing?.Invoke(this, args);
			if (!args.Cancel) Reset(presentParameters);
		}
	}
}
