// Stand-in for the game engine's rendering side (UnityEngine): renderers, materials, textures (pixels
// and PNG through BigGustave), cameras, lights, render settings, particle systems, WWW for files.
// Nothing is drawn: each keeps what is set.
using System;
using System.Collections.Generic;
using System.IO;
using BigGustave;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		Material[] mats = new Material[0];
		bool instanced;

		public Material sharedMaterial { get { return mats.Length > 0 ? mats[0] : null; } set { sharedMaterials = new Material[] { value }; } }
		public Material[] sharedMaterials { get { return (Material[])mats.Clone(); } set { mats = value == null ? new Material[0] : (Material[])value.Clone(); instanced = false; } }
		// The first use gives this renderer its own copies of its materials, as the engine does.
		public Material material { get { Instance(); return sharedMaterial; } set { sharedMaterial = value; instanced = true; } }
		void Instance()
		{
			if (instanced)
				return;
			for (int i = 0; i < mats.Length; i++)
				if (mats[i] != null)
					mats[i] = new Material(mats[i]) { name = mats[i].name + " (Instance)" };
			instanced = true;
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Shader : Object
	{
		/// <summary>
		/// Every name gives a new shader here, whereas the engine's Shader.Find gives null for a
		/// shader it does not have.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Shader shader;
		Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>(), scales = new Dictionary<string, Vector2>();

		public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }
		public Material(Material source)
		{
			name = source.name;
			shader = source.shader;
			textures = new Dictionary<string, Texture>(source.textures);
			offsets = new Dictionary<string, Vector2>(source.offsets);
			scales = new Dictionary<string, Vector2>(source.scales);
		}
		internal override Object CloneAsset() { return new Material(this) { name = name + "(Clone)" }; }

		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }

		public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }
		public Texture GetTexture(string propertyName) { Texture t; return textures.TryGetValue(propertyName, out t) ? t : null; }
		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public Vector2 GetTextureOffset(string propertyName) { Vector2 v; return offsets.TryGetValue(propertyName, out v) ? v : Vector2.zero; }
		public void SetTextureScale(string propertyName, Vector2 scale) { scales[propertyName] = scale; }
		public Vector2 GetTextureScale(string propertyName) { Vector2 v; return scales.TryGetValue(propertyName, out v) ? v : Vector2.one; }
	}

	public enum TextureFormat { RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

	public class Texture : Object
	{
		public virtual int width { get { return 0; } }
		public virtual int height { get { return 0; } }
	}

	// Pixels are kept bottom row first, as the engine does; PNG rows are top first.
	public class Texture2D : Texture
	{
		int w, h;
		Color[] pixels;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.ARGB32, true) { }
		/// <summary>
		/// format and mipmap are ignored: pixels keep float colour and alpha whatever the format.
		/// In the engine, RGB24 for one stores no alpha and 8 bits a channel.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			w = Math.Max(1, width);
			h = Math.Max(1, height);
			pixels = new Color[w * h];
			name = "";
		}
		internal override Object CloneAsset()
		{
			Texture2D t = (Texture2D)base.CloneAsset();
			t.pixels = (Color[])pixels.Clone();
			return t;
		}

		public override int width { get { return w; } }
		public override int height { get { return h; } }

		public void SetPixel(int x, int y, Color color)
		{
			if (x >= 0 && x < w && y >= 0 && y < h)
				pixels[y * w + x] = color;
		}
		public Color[] GetPixels() { return (Color[])pixels.Clone(); }
		public void SetPixels(Color[] colors) { SetPixels(0, 0, w, h, colors); }
		public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
		{
			if (colors == null || colors.Length < blockWidth * blockHeight)
				throw new ArgumentException("Array size must be at least width*height");
			for (int j = 0; j < blockHeight; j++)
				for (int i = 0; i < blockWidth; i++)
					SetPixel(x + i, y + j, colors[j * blockWidth + i]);
		}
		/// <summary>
		/// Empty here: the engine uploads the pixels to the GPU on Apply, but this stub's readers
		/// use the array straight away.
		/// </summary>
		public void Apply() { }
		bool Resize(int width, int height)
		{
			w = Math.Max(1, width);
			h = Math.Max(1, height);
			pixels = new Color[w * h];
			return true;
		}
		static byte B(float f) { return (byte)Math.Round(Mathf.Clamp01(f) * 255f); }

		public byte[] EncodeToPNG()
		{
			PngBuilder png = PngBuilder.Create(w, h, true);
			for (int y = 0; y < h; y++)
				for (int x = 0; x < w; x++)
				{
					Color c = pixels[y * w + x];
					png.SetPixel(new Pixel(B(c.r), B(c.g), B(c.b), B(c.a), false), x, h - 1 - y);
				}
			using (MemoryStream ms = new MemoryStream())
			{
				png.Save(ms);
				return ms.ToArray();
			}
		}

		// Decodes a PNG into this texture (size taken from the image); false when the data is no PNG.
		public bool LoadImage(byte[] data)
		{
			Png png;
			try
			{
				// Only PNG is read here; the engine's LoadImage also takes JPG data.
				png = Png.Open(data);
			}
			catch (Exception)
			{
				return false;
			}
			Resize(png.Width, png.Height);
			for (int y = 0; y < h; y++)
				for (int x = 0; x < w; x++)
				{
					Pixel p = png.GetPixel(x, h - 1 - y);
					pixels[y * w + x] = new Color(p.R / 255f, p.G / 255f, p.B / 255f, png.HasAlphaChannel ? p.A / 255f : 1f);
				}
			return true;
		}

	}

	// Reads "file://" URLs (any case) from disk; other URLs answer an error.
	public class WWW
	{
		public string url { get; private set; }
		public byte[] bytes { get; private set; }
		public string error { get; private set; }

		public WWW(string url)
		{
			this.url = url;
			const string scheme = "file://";
			if (url == null || !url.StartsWith(scheme, StringComparison.OrdinalIgnoreCase))
			{
				error = "unsupported URL";
				return;
			}
			string path = Uri.UnescapeDataString(url.Substring(scheme.Length));
			try
			{
				// The file is read at once, so bytes or error are set by the time the constructor
				// returns; the engine's WWW loads in the background.
				bytes = File.ReadAllBytes(path);
			}
			catch (Exception e)
			{
				error = "Couldn't open file " + path + ": " + e.Message;
			}
		}

		// A new texture from the PNG data (null when nothing was read or it is no PNG).
		public Texture2D texture
		{
			get
			{
				Texture2D t = new Texture2D(2, 2);
				return bytes != null && t.LoadImage(bytes) ? t : null;
			}
		}
	}

	public class Camera : Behaviour
	{
		float[] cullDistances = new float[32];

		// Copies in and out, as the engine does; all 32 layers.
		public float[] layerCullDistances
		{
			get { return (float[])cullDistances.Clone(); }
			set
			{
				if (value == null || value.Length != 32)
					throw new UnityException("Array needs to contain exactly 32 floats for layerCullDistances.");
				cullDistances = (float[])value.Clone();
			}
		}
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
	}

	public static class RenderSettings
	{
		public static Color ambientLight = new Color(0.2f, 0.2f, 0.2f, 1);
		public static Material skybox;
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
	}
}
