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
		public bool enabled = true, castShadows = true, receiveShadows = true;
		public int lightmapIndex = -1, sortingOrder;
		Material[] mats = new Material[0];
		bool instanced;

		public Material sharedMaterial { get { return mats.Length > 0 ? mats[0] : null; } set { sharedMaterials = new Material[] { value }; } }
		public Material[] sharedMaterials { get { return (Material[])mats.Clone(); } set { mats = value == null ? new Material[0] : (Material[])value.Clone(); instanced = false; } }
		// The first use gives this renderer its own copies of its materials, as the engine does.
		public Material material { get { Instance(); return sharedMaterial; } set { sharedMaterial = value; instanced = true; } }
		public Material[] materials { get { Instance(); return sharedMaterials; } set { sharedMaterials = value; instanced = true; } }
		void Instance()
		{
			if (instanced)
				return;
			for (int i = 0; i < mats.Length; i++)
				if (mats[i] != null)
					mats[i] = new Material(mats[i]) { name = mats[i].name + " (Instance)" };
			instanced = true;
		}
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
		public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh;
		public Transform[] bones = new Transform[0];
		public Transform rootBone;
	}

	public class LineRenderer : Renderer
	{
		public void SetWidth(float start, float end) { }
		public void SetVertexCount(int count) { }
		public void SetPosition(int index, Vector3 position) { }
		public void SetColors(Color start, Color end) { }
	}

	public class TrailRenderer : Renderer
	{
		public float time, startWidth, endWidth;
	}

	public class MeshFilter : Component
	{
		public Mesh mesh, sharedMesh;
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0], normals = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public int[] triangles = new int[0];
		public Color[] colors = new Color[0];
		public void RecalculateNormals() { }
		public void RecalculateBounds() { }
		public void Clear() { vertices = normals = new Vector3[0]; uv = new Vector2[0]; triangles = new int[0]; }
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public Vector3 extents { get { return size * 0.5f; } set { size = value * 2f; } }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
		public bool Contains(Vector3 p) { Vector3 a = min, b = max; return p.x >= a.x && p.x <= b.x && p.y >= a.y && p.y <= b.y && p.z >= a.z && p.z <= b.z; }
	}

	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Shader shader;
		public int renderQueue = -1;
		Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>(), scales = new Dictionary<string, Vector2>();
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		Dictionary<string, float> floats = new Dictionary<string, float>();

		public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }
		public Material(Material source)
		{
			name = source.name;
			shader = source.shader;
			renderQueue = source.renderQueue;
			textures = new Dictionary<string, Texture>(source.textures);
			offsets = new Dictionary<string, Vector2>(source.offsets);
			scales = new Dictionary<string, Vector2>(source.scales);
			colors = new Dictionary<string, Color>(source.colors);
			floats = new Dictionary<string, float>(source.floats);
		}
		public Material(string contents) { name = ""; }
		internal override Object CloneAsset() { return new Material(this) { name = name + "(Clone)" }; }

		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
		public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

		public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }
		public Texture GetTexture(string propertyName) { Texture t; return textures.TryGetValue(propertyName, out t) ? t : null; }
		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public Vector2 GetTextureOffset(string propertyName) { Vector2 v; return offsets.TryGetValue(propertyName, out v) ? v : Vector2.zero; }
		public void SetTextureScale(string propertyName, Vector2 scale) { scales[propertyName] = scale; }
		public Vector2 GetTextureScale(string propertyName) { Vector2 v; return scales.TryGetValue(propertyName, out v) ? v : Vector2.one; }
		public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
		public Color GetColor(string propertyName) { Color c; return colors.TryGetValue(propertyName, out c) ? c : Color.white; }
		public void SetFloat(string propertyName, float value) { floats[propertyName] = value; }
		public float GetFloat(string propertyName) { float f; return floats.TryGetValue(propertyName, out f) ? f : 0; }
		public bool HasProperty(string propertyName)
		{
			return textures.ContainsKey(propertyName) || colors.ContainsKey(propertyName) || floats.ContainsKey(propertyName)
				|| propertyName == "_MainTex" || propertyName == "_Color";
		}
		public void CopyPropertiesFromMaterial(Material m)
		{
			Material c = new Material(m);
			textures = c.textures;
			offsets = c.offsets;
			scales = c.scales;
			colors = c.colors;
			floats = c.floats;
		}
	}

	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, DXT1 = 10, DXT5 = 12, BGRA32 = 14 }
	public enum TextureWrapMode { Repeat = 0, Clamp = 1 }
	public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }

	public class Texture : Object
	{
		public TextureWrapMode wrapMode;
		public FilterMode filterMode = FilterMode.Bilinear;
		public int anisoLevel = 1;
		public float mipMapBias;
		public virtual int width { get { return 0; } set { } }
		public virtual int height { get { return 0; } set { } }
	}

	// Pixels are kept bottom row first, as the engine does; PNG rows are top first.
	public class Texture2D : Texture
	{
		int w, h;
		Color[] pixels;
		public TextureFormat format { get; private set; }
		public bool mipmap { get; private set; }

		public Texture2D(int width, int height) : this(width, height, TextureFormat.ARGB32, true) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			w = Math.Max(1, width);
			h = Math.Max(1, height);
			pixels = new Color[w * h];
			this.format = format;
			this.mipmap = mipmap;
			name = "";
		}
		public Texture2D(int width, int height, TextureFormat format, bool mipmap, bool linear) : this(width, height, format, mipmap) { }
		internal override Object CloneAsset()
		{
			Texture2D t = (Texture2D)base.CloneAsset();
			t.pixels = (Color[])pixels.Clone();
			return t;
		}

		public override int width { get { return w; } set { } }
		public override int height { get { return h; } set { } }
		public int mipmapCount { get { return 1; } }

		public Color GetPixel(int x, int y)
		{
			// repeat wrap outside the texture
			x = ((x % w) + w) % w;
			y = ((y % h) + h) % h;
			return pixels[y * w + x];
		}
		public void SetPixel(int x, int y, Color color)
		{
			if (x >= 0 && x < w && y >= 0 && y < h)
				pixels[y * w + x] = color;
		}
		public Color GetPixelBilinear(float u, float v) { return GetPixel((int)(u * w), (int)(v * h)); }
		public Color[] GetPixels() { return (Color[])pixels.Clone(); }
		public Color[] GetPixels(int miplevel) { return GetPixels(); }
		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
		{
			Color[] block = new Color[blockWidth * blockHeight];
			for (int j = 0; j < blockHeight; j++)
				for (int i = 0; i < blockWidth; i++)
					block[j * blockWidth + i] = GetPixel(x + i, y + j);
			return block;
		}
		public Color32[] GetPixels32() { return Array.ConvertAll(pixels, c => (Color32)c); }
		public void SetPixels(Color[] colors) { SetPixels(0, 0, w, h, colors); }
		public void SetPixels(Color[] colors, int miplevel) { SetPixels(colors); }
		public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
		{
			if (colors == null || colors.Length < blockWidth * blockHeight)
				throw new ArgumentException("Array size must be at least width*height");
			for (int j = 0; j < blockHeight; j++)
				for (int i = 0; i < blockWidth; i++)
					SetPixel(x + i, y + j, colors[j * blockWidth + i]);
		}
		public void SetPixels32(Color32[] colors) { SetPixels(Array.ConvertAll(colors, c => (Color)c)); }
		public void Apply() { }
		public void Apply(bool updateMipmaps) { }
		public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }
		public bool Resize(int width, int height)
		{
			w = Math.Max(1, width);
			h = Math.Max(1, height);
			pixels = new Color[w * h];
			return true;
		}
		public bool Resize(int width, int height, TextureFormat format, bool hasMipMap)
		{
			this.format = format;
			return Resize(width, height);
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

		public static Texture2D whiteTexture
		{
			get
			{
				Texture2D t = new Texture2D(4, 4);
				for (int i = 0; i < t.pixels.Length; i++)
					t.pixels[i] = Color.white;
				return t;
			}
		}
		public static Texture2D blackTexture
		{
			get
			{
				Texture2D t = new Texture2D(4, 4);
				for (int i = 0; i < t.pixels.Length; i++)
					t.pixels[i] = Color.black;
				return t;
			}
		}
	}

	public class RenderTexture : Texture
	{
		int w, h;
		public RenderTexture(int width, int height, int depth) { w = width; h = height; }
		public override int width { get { return w; } set { w = value; } }
		public override int height { get { return h; } set { h = value; } }
	}

	// Reads "file://" URLs (any case) from disk; other URLs answer an error.
	public class WWW : IDisposable
	{
		public string url { get; private set; }
		public byte[] bytes { get; private set; }
		public string error { get; private set; }
		public bool isDone { get { return true; } }
		public float progress { get { return 1; } }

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
				bytes = File.ReadAllBytes(path);
			}
			catch (Exception e)
			{
				error = "Couldn't open file " + path + ": " + e.Message;
			}
		}
		public WWW(string url, byte[] postData) : this(url) { }

		public string text { get { return bytes == null ? "" : System.Text.Encoding.UTF8.GetString(bytes); } }
		// A new texture from the PNG data (null when nothing was read or it is no PNG).
		public Texture2D texture
		{
			get
			{
				Texture2D t = new Texture2D(2, 2);
				return bytes != null && t.LoadImage(bytes) ? t : null;
			}
		}
		public Texture2D textureNonReadable { get { return texture; } }
		public void LoadImageIntoTexture(Texture2D tex)
		{
			if (bytes != null)
				tex.LoadImage(bytes);
		}
		public void Dispose() { }
		public static string EscapeURL(string s) { return Uri.EscapeDataString(s); }
		public static string UnEscapeURL(string s) { return Uri.UnescapeDataString(s); }
	}

	public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }

	public class Camera : Behaviour
	{
		public float fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000, depth, orthographicSize = 5, aspect = 1280f / 720f;
		public bool orthographic, layerCullSpherical;
		public int cullingMask = -1;
		public Color backgroundColor = new Color(0.192f, 0.302f, 0.475f, 0.02f);
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public Rect rect = new Rect(0, 0, 1, 1);
		public RenderTexture targetTexture;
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
		public Rect pixelRect
		{
			get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); }
			set { rect = new Rect(value.x / Screen.width, value.y / Screen.height, value.width / Screen.width, value.height / Screen.height); }
		}
		public float pixelWidth { get { return rect.width * Screen.width; } }
		public float pixelHeight { get { return rect.height * Screen.height; } }

		// The first enabled camera tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (Object o in Object.FindObjectsOfType(typeof(Camera)))
					if (((Camera)o).enabled && ((Camera)o).CompareTag("MainCamera"))
						return (Camera)o;
				return null;
			}
		}
		public static Camera current { get { return main; } }
		public static Camera[] allCameras
		{
			get { return Array.ConvertAll(Array.FindAll(Object.FindObjectsOfType(typeof(Camera)), o => ((Camera)o).enabled), o => (Camera)o); }
		}
		public void Render() { }
		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 l = transform.InverseTransformPoint(p);
			float t = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			return l.z == 0 ? new Vector3(0.5f, 0.5f, 0) : new Vector3(0.5f + l.x / (l.z * t * aspect) * 0.5f, 0.5f + l.y / (l.z * t) * 0.5f, l.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = WorldToViewportPoint(p);
			return new Vector3(pixelRect.x + v.x * pixelWidth, pixelRect.y + v.y * pixelHeight, v.z);
		}
	}

	public enum LightType { Spot = 0, Directional = 1, Point = 2, Area = 3 }
	public enum LightShadows { None = 0, Hard = 1, Soft = 2 }

	public class Light : Behaviour
	{
		public LightType type = LightType.Point;
		public Color color = Color.white;
		public float intensity = 1, range = 10, spotAngle = 30, shadowStrength = 1;
		public LightShadows shadows;
		public int cullingMask = -1;
	}

	public enum FogMode { Linear = 1, Exponential = 2, ExponentialSquared = 3 }

	public static class RenderSettings
	{
		public static bool fog;
		public static Color fogColor = Color.gray, ambientLight = new Color(0.2f, 0.2f, 0.2f, 1);
		public static float fogDensity = 0.01f, fogStartDistance, fogEndDistance = 300, flareStrength = 1, haloStrength = 0.5f;
		public static FogMode fogMode = FogMode.ExponentialSquared;
		public static Material skybox;
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true, loop = true, playOnAwake = true;
		public float emissionRate = 10, startSpeed = 5, startSize = 1, startLifetime = 5, startDelay, playbackSpeed = 1, duration = 5, gravityModifier;
		public Color startColor = Color.white;
		public int maxParticles = 1000;
		bool playing = true;
		public bool isPlaying { get { return playing; } }
		public bool isStopped { get { return !playing; } }
		public bool isPaused { get { return false; } }
		public int particleCount { get { return 0; } }
		public void Play() { playing = true; }
		public void Play(bool withChildren) { playing = true; }
		public void Stop() { playing = false; }
		public void Stop(bool withChildren) { playing = false; }
		public void Pause() { playing = false; }
		public void Clear() { }
		public void Emit(int count) { }
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Material material;
		public Color color = Color.white;
		public int fontSize;
	}
}
