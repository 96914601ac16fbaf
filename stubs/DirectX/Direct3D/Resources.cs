// Stand-in for Managed DirectX's Direct3D resources and the D3DX helpers the examples call: vertex
// buffers and the CustomVertex layouts, textures (TextureLoader), meshes loaded from text .x files
// (Mesh.FromFile with their ExtendedMaterial list) and Geometry.DegreeToRadian.
namespace Microsoft.DirectX.Direct3D
{
	using System;
	using System.Drawing;
	using System.Globalization;
	using System.IO;
	using System.Linq;
	using System.Text.RegularExpressions;
	using Microsoft.DirectX;

	[Flags]
	public enum VertexFormats
	{
		Position = 2, Transformed = 4, Normal = 16, PositionNormal = 18, Diffuse = 64, Texture1 = 256
	}
	[Flags] public enum Usage { WriteOnly = 8 }
	public enum Pool { Default = 0 }
	[Flags] public enum LockFlags { None = 0 }
	[Flags] public enum MeshFlags { VbManaged = 0x20, IbSystemMem = 0x100 }

	public sealed class CustomVertex
	{
		public struct PositionNormalColored
		{
			public Vector3 Position;
			public Vector3 Normal;
			public int Color;

			public PositionNormalColored(float xvalue, float yvalue, float zvalue, float nxvalue, float nyvalue, float nzvalue, int c)
			{
				Position = new Vector3(xvalue, yvalue, zvalue);
				Normal = new Vector3(nxvalue, nyvalue, nzvalue);
				Color = c;
			}

			public PositionNormalColored(Vector3 pos, Vector3 nor, int c) { Position = pos; Normal = nor; Color = c; }
		}

		public struct PositionNormal
		{
			public const VertexFormats Format = VertexFormats.Position | VertexFormats.Normal;
			public Vector3 Position;
			public Vector3 Normal;
		}

		public struct PositionColored
		{
			public Vector3 Position;
			public int Color;

			public PositionColored(float xvalue, float yvalue, float zvalue, int c) { Position = new Vector3(xvalue, yvalue, zvalue); Color = c; }
		}

		/// <summary>A vertex already in window pixels (x, y), depth z and reciprocal w.</summary>
		public struct TransformedColored
		{
			public const VertexFormats Format = VertexFormats.Transformed | VertexFormats.Diffuse;
			public float X, Y, Z, Rhw;
			public int Color;

			public TransformedColored(float xvalue, float yvalue, float zvalue, float rhwvalue, int c) { X = xvalue; Y = yvalue; Z = zvalue; Rhw = rhwvalue; Color = c; }
		}

		public struct TransformedTextured
		{
			public const VertexFormats Format = VertexFormats.Transformed | VertexFormats.Texture1;
			public float X, Y, Z, Rhw, Tu, Tv;

			public TransformedTextured(float xvalue, float yvalue, float zvalue, float rhwvalue, float u, float v) { X = xvalue; Y = yvalue; Z = zvalue; Rhw = rhwvalue; Tu = u; Tv = v; }
		}
	}

	/// <summary>
	/// Holds numVerts vertices of one type; what is written between Lock and Unlock becomes its contents.
	/// A default-pool buffer raises Created after each device reset, when Direct3D hands it back empty
	/// for the program to fill again; this stand-in keeps its contents.
	/// </summary>
	public class VertexBuffer : IDisposable
	{
		private readonly Type vertexType;
		private readonly int numberVertices;
		private readonly Device device;
		private Array vertices;
		private Array written;

		public VertexBuffer(Type typeVertexType, int numVerts, Device device, Usage usage, VertexFormats vertexFormat, Pool pool)
		{
			vertexType = typeVertexType;
			numberVertices = numVerts;
			this.device = device;
			if (pool == Pool.Default) device.DeviceReset += Recreate;
		}

		public event EventHandler Created;

		private void Recreate(object sender, EventArgs e)
		{
			Created?.Invoke(this, EventArgs.Empty);
		}

		public void Dispose()
		{
			device.DeviceReset -= Recreate;
		}

		public GraphicsStream Lock(int offsetToLock, int sizeToLock, LockFlags flags)
		{
			written = null;
			return new GraphicsStream(this);
		}

		internal void Store(Array data) { written = data; }

		public void Unlock()
		{
			if (written != null) vertices = written;
		}
	}

	public class Texture : IDisposable
	{
		private Bitmap image;

		internal Texture(Bitmap image) { this.image = image; }

		public void Dispose()
		{
			image?.Dispose();
			image = null;
		}
	}

	public sealed class TextureLoader
	{
		/// <summary>Loads an image file (BMP, PNG, JPEG, ...) as a texture.</summary>
		public static Texture FromFile(Device device, string srcFile)
		{
			try
			{
				return new Texture(new Bitmap(srcFile));
			}
			catch (Exception e) when (e is ArgumentException || e is IOException)
			{
				throw new DirectXException("The texture could not be loaded from " + srcFile + ": " + e.Message);
			}
		}
	}

	public struct ExtendedMaterial
	{
		public Material Material3D;
		public string TextureFilename;
	}

	/// <summary>A mesh read from a text .x file: one subset per material the file lists.</summary>
	public class Mesh : IDisposable
	{
		private static readonly Regex MaterialBlock = new Regex(
			@"(?<!template\s+)\bMaterial\b[^{}]*\{([^{}]*)(?:TextureFilename[^{}]*\{\s*""([^""]*)""[^{}]*\})?\s*\}");
		/// <summary>The 16-byte header of a text .x file: magic, version, format, float size.</summary>
		private static readonly Regex Header = new Regex(@"^xof \d{4}txt 00(32|64)");
		private static readonly Regex Number = new Regex(@"-?\d+(?:\.\d+)?(?:[eE][-+]?\d+)?");
		private readonly Device device;
		private bool disposed;

		private Mesh(Device device) { this.device = device; }

		public static Mesh FromFile(string filename, MeshFlags options, Device device, out ExtendedMaterial[] materials)
		{
			string text;
			try
			{
				text = File.ReadAllText(filename);
			}
			catch (IOException e)
			{
				throw new DirectXException("The mesh could not be loaded: " + e.Message);
			}
			if (!Header.IsMatch(text)) throw new DirectXException(filename + " is not a DirectX .x file.");
			materials = MaterialBlock.Matches(text).Cast<Match>().Select(ReadMaterial).ToArray();
			return new Mesh(device);
		}

		/// <summary>Material { r; g; b; a;; power; specular r; g; b;; emissive r; g; b;; TextureFilename { "file"; } }</summary>
		private static ExtendedMaterial ReadMaterial(Match block)
		{
			float[] v = Number.Matches(block.Groups[1].Value).Cast<Match>().Select(n => float.Parse(n.Value, CultureInfo.InvariantCulture)).ToArray();
			Func<float, int> b = f => (int)Math.Round(f * 255);
			return new ExtendedMaterial
			{
				Material3D = new Material
				{
					Diffuse = Color.FromArgb(b(v[3]), b(v[0]), b(v[1]), b(v[2])),
					SpecularSharpness = v[4],
					Specular = Color.FromArgb(255, b(v[5]), b(v[6]), b(v[7]))
				},
				TextureFilename = block.Groups[2].Success ? block.Groups[2].Value : null
			};
		}

		public void DrawSubset(int attributeID)
		{
			if (disposed) throw new ObjectDisposedException("Mesh");
			device.DrawSubset(attributeID);
		}

		public void Dispose() { disposed = true; }
	}

	public sealed class Geometry
	{
		public static float DegreeToRadian(float degree) => (float)(degree * Math.PI / 180);
	}
}
