// Stand-in for the Unity engine (not Unity's code): web requests (WWW, WWWForm), textures, materials, shaders,
// meshes, renderers, colliders, cameras, lights, audio, asset bundles and physics. Only what ATLAS calls.
// WWW does real HTTP and file reads; Texture2D keeps its size and pixels; the rest are holders (no rendering).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	// ---------------------------------------------------------------- web

	public sealed class WWWForm
	{
		readonly List<string> names = new List<string>();
		readonly List<byte[]> values = new List<byte[]>();

		public void AddField(string fieldName, string value) { AddField(fieldName, value, Encoding.UTF8); }
		public void AddField(string fieldName, string value, Encoding e)
		{
			names.Add(fieldName);
			values.Add(e.GetBytes(value ?? ""));
		}

		internal string contentType { get { return "application/x-www-form-urlencoded"; } }

		// name=value pairs joined by '&', both URL-encoded as Unity does ('+' for space, %xx for the rest).
		internal byte[] data
		{
			get
			{
				var ms = new MemoryStream();
				for (int i = 0; i < names.Count; i++)
				{
					if (i > 0) ms.WriteByte((byte)'&');
					byte[] n = WWW.UrlEncode(Encoding.UTF8.GetBytes(names[i] ?? ""));
					byte[] v = WWW.UrlEncode(values[i]);
					ms.Write(n, 0, n.Length);
					ms.WriteByte((byte)'=');
					ms.Write(v, 0, v.Length);
				}
				return ms.ToArray();
			}
		}
	}

	public sealed class WWW : IWaitable
	{
		static readonly HttpClient http = new HttpClient();
		internal readonly string url;
		volatile bool done;
		byte[] body = new byte[0];
		string err;
		Dictionary<string, string> headers = new Dictionary<string, string>();

		// GET of the URL (or the file of a file:// URL), started at once.
		public WWW(string url) : this(url, null) { }

		// POST of the form to the URL, started at once.
		public WWW(string url, WWWForm form)
		{
			this.url = url;
			Uri uri;
			if (string.IsNullOrEmpty(url) || !Uri.TryCreate(url, UriKind.Absolute, out uri))
			{
				err = "<url> malformed";
				done = true;
				return;
			}
			byte[] post = form != null ? form.data : null;
			string type = form != null ? form.contentType : null;
			Task.Run(() => Fetch(uri, post, type));
		}

		async Task Fetch(Uri uri, byte[] post, string contentType)
		{
			try
			{
				if (uri.IsFile)
				{
					string path = uri.LocalPath;
					if (File.Exists(path)) body = await File.ReadAllBytesAsync(path);
					else err = "Couldn't open file " + path;
				}
				else
				{
					using (var req = new HttpRequestMessage(post == null ? HttpMethod.Get : HttpMethod.Post, uri))
					{
						if (post != null)
						{
							req.Content = new ByteArrayContent(post);
							req.Content.Headers.ContentType = MediaTypeHeaderValue.Parse(contentType);
						}
						using (HttpResponseMessage res = await http.SendAsync(req))
						{
							body = await res.Content.ReadAsByteArrayAsync();
							int code = (int)res.StatusCode;
							string status = code + " " + (res.ReasonPhrase ?? res.StatusCode.ToString());
							var h = new Dictionary<string, string>();
							h["STATUS"] = "HTTP/" + res.Version.Major + "." + res.Version.Minor + " " + status;
							foreach (var pair in res.Headers) h[pair.Key.ToUpperInvariant()] = string.Join(", ", pair.Value);
							foreach (var pair in res.Content.Headers) h[pair.Key.ToUpperInvariant()] = string.Join(", ", pair.Value);
							headers = h;
							if (code < 200 || code > 299) err = status;
						}
					}
				}
			}
			catch (Exception ex)
			{
				err = ex.Message;
			}
			done = true;
		}

		public bool isDone { get { return done; } }
		public byte[] bytes { get { return done ? body : new byte[0]; } }
		public string text { get { return done ? Encoding.UTF8.GetString(body) : ""; } }
		public string error { get { return done ? err : null; } }
		public Dictionary<string, string> responseHeaders
		{
			get { return done ? headers : new Dictionary<string, string>(); }
		}

		bool IWaitable.Waiting { get { return !done; } }

		// As Unity's WWW.EscapeURL: UTF-8 bytes, ' ' -> '+', controls, non-ASCII and reserved characters -> %xx.
		public static string EscapeURL(string s)
		{
			byte[] b = UrlEncode(Encoding.UTF8.GetBytes(s));
			return Encoding.ASCII.GetString(b);
		}

		// Reverses EscapeURL: '+' -> ' ', %xx -> the byte; the bytes read as UTF-8.
		public static string UnEscapeURL(string s)
		{
			byte[] input = Encoding.UTF8.GetBytes(s);
			var ms = new MemoryStream();
			for (int i = 0; i < input.Length; i++)
			{
				if (input[i] == (byte)'+') ms.WriteByte((byte)' ');
				else if (input[i] == (byte)'%' && i + 2 < input.Length)
				{
					int hi = Hex(input[i + 1]), lo = Hex(input[i + 2]);
					ms.WriteByte(hi < 0 || lo < 0 ? (byte)'?' : (byte)(hi * 16 + lo));
					i += 2;
				}
				else ms.WriteByte(input[i]);
			}
			return Encoding.UTF8.GetString(ms.ToArray());
		}

		const string forbidden = "@&;:<>=?\"'/\\!#%+$,{}|^[]`";
		const string hexDigits = "0123456789abcdef";

		internal static byte[] UrlEncode(byte[] input)
		{
			var ms = new MemoryStream(input.Length * 2);
			foreach (byte b in input)
			{
				if (b == 32) ms.WriteByte((byte)'+');
				else if (b < 32 || b > 126 || forbidden.IndexOf((char)b) >= 0)
				{
					ms.WriteByte((byte)'%');
					ms.WriteByte((byte)hexDigits[b >> 4]);
					ms.WriteByte((byte)hexDigits[b & 15]);
				}
				else ms.WriteByte(b);
			}
			return ms.ToArray();
		}

		static int Hex(byte c)
		{
			if (c >= '0' && c <= '9') return c - '0';
			if (c >= 'a' && c <= 'f') return c - 'a' + 10;
			if (c >= 'A' && c <= 'F') return c - 'A' + 10;
			return -1;
		}
	}

	// ---------------------------------------------------------------- textures

	public enum TextureFormat { RGB24 = 3, RGBA32 = 4, ARGB32 = 5, DXT1 = 10, ETC_RGB4 = 34 }

	// Unity's default, Repeat, is 0; the project only sets Clamp.
	public enum TextureWrapMode { Clamp = 1 }

	public enum FilterMode { Bilinear = 1, Trilinear = 2 }

	public enum RenderTextureFormat { ARGB32 = 0 }

	public class Texture : Object
	{
		internal int w, h;

		protected Texture() { name = ""; filterMode = FilterMode.Bilinear; }

		public int width { get { return w; } }
		public int height { get { return h; } }
		public TextureWrapMode wrapMode { get; set; }
		public FilterMode filterMode { get; set; }
	}

	public sealed class Texture2D : Texture
	{
		// Row-major from the bottom row, as Unity; null while every pixel is blank (clear).
		Color[] pixels;
		internal TextureFormat format;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.ARGB32, true) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			w = Math.Max(0, width);
			h = Math.Max(0, height);
			this.format = format;
		}

		public void SetPixel(int x, int y, Color color)
		{
			if (x < 0 || y < 0 || x >= w || y >= h) return;
			if (pixels == null) pixels = new Color[w * h];
			pixels[y * w + x] = color;
		}

		// Coordinates out of the texture are clamped to its edge.
		public Color GetPixel(int x, int y)
		{
			if (pixels == null || w == 0 || h == 0) return new Color(0f, 0f, 0f, 0f);
			x = Math.Min(Math.Max(x, 0), w - 1);
			y = Math.Min(Math.Max(y, 0), h - 1);
			return pixels[y * w + x];
		}

		// u, v in 0..1; the four nearest pixel centres blended.
		public Color GetPixelBilinear(float u, float v)
		{
			float fx = u * w - 0.5f, fy = v * h - 0.5f;
			int x0 = (int)Math.Floor(fx), y0 = (int)Math.Floor(fy);
			float tx = fx - x0, ty = fy - y0;
			Color a = Mix(GetPixel(x0, y0), GetPixel(x0 + 1, y0), tx);
			Color b = Mix(GetPixel(x0, y0 + 1), GetPixel(x0 + 1, y0 + 1), tx);
			return Mix(a, b, ty);
		}

		static Color Mix(Color a, Color b, float t)
		{
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}

		public void Apply() { }

		public void Compress(bool highQuality) { }

		// Nothing is rendered: the pixels read from the screen or RenderTexture.active are blank.
		public void ReadPixels(Rect source, int destX, int destY) { ReadPixels(source, destX, destY, true); }
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
		{
			if (pixels == null) return;
			int rw = (int)source.width, rh = (int)source.height;
			for (int y = Math.Max(destY, 0); y < Math.Min(destY + rh, h); y++)
				for (int x = Math.Max(destX, 0); x < Math.Min(destX + rw, w); x++)
					pixels[y * w + x] = new Color(0f, 0f, 0f, 0f);
		}

		// Takes the size from a PNG (IHDR) or JPEG (SOF) header; the pixels stay blank. Other data: false and
		// an 8x8 texture, as Unity.
		public bool LoadImage(byte[] data)
		{
			int iw, ih;
			TextureFormat f;
			bool ok = ReadImageSize(data, out iw, out ih, out f);
			if (!ok) { iw = 8; ih = 8; f = TextureFormat.ARGB32; }
			w = iw;
			h = ih;
			format = f;
			pixels = null;
			return ok;
		}

		static bool ReadImageSize(byte[] d, out int width, out int height, out TextureFormat f)
		{
			width = height = 0;
			f = TextureFormat.ARGB32;
			if (d == null) return false;
			byte[] sig = { 137, 80, 78, 71, 13, 10, 26, 10 };
			if (d.Length >= 24 && StartsWith(d, sig) && d[12] == 'I' && d[13] == 'H' && d[14] == 'D' && d[15] == 'R')
			{
				width = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
				height = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
				return width > 0 && height > 0;
			}
			if (d.Length >= 4 && d[0] == 0xFF && d[1] == 0xD8)
			{
				int i = 2;
				while (i + 3 < d.Length)
				{
					if (d[i] != 0xFF) return false;
					byte m = d[i + 1];
					if (m == 0xFF) { i++; continue; }
					if (m == 0x01 || (m >= 0xD0 && m <= 0xD8)) { i += 2; continue; }
					if (m == 0xD9 || m == 0xDA) return false;
					int len = (d[i + 2] << 8) | d[i + 3];
					if (m >= 0xC0 && m <= 0xC2)
					{
						if (i + 8 >= d.Length) return false;
						height = (d[i + 5] << 8) | d[i + 6];
						width = (d[i + 7] << 8) | d[i + 8];
						f = TextureFormat.RGB24;
						return width > 0 && height > 0;
					}
					i += 2 + len;
				}
			}
			return false;
		}

		static bool StartsWith(byte[] d, byte[] prefix)
		{
			for (int i = 0; i < prefix.Length; i++) if (d[i] != prefix[i]) return false;
			return true;
		}

		// A PNG of the pixels: 8-bit RGBA, top row first, no filter, zlib-compressed.
		public byte[] EncodeToPNG()
		{
			var raw = new MemoryStream();
			for (int y = h - 1; y >= 0; y--)
			{
				raw.WriteByte(0);
				for (int x = 0; x < w; x++)
				{
					Color c = GetPixel(x, y);
					raw.WriteByte(ToByte(c.r));
					raw.WriteByte(ToByte(c.g));
					raw.WriteByte(ToByte(c.b));
					raw.WriteByte(ToByte(c.a));
				}
			}
			var packed = new MemoryStream();
			using (var z = new ZLibStream(packed, CompressionLevel.Optimal, true)) raw.WriteTo(z);

			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			var ihdr = new byte[13];
			PutInt(ihdr, 0, w);
			PutInt(ihdr, 4, h);
			ihdr[8] = 8;    // bit depth
			ihdr[9] = 6;    // colour type RGBA
			WriteChunk(png, "IHDR", ihdr);
			WriteChunk(png, "IDAT", packed.ToArray());
			WriteChunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static byte ToByte(float v)
		{
			if (v <= 0f) return 0;
			if (v >= 1f) return 255;
			return (byte)Math.Round(v * 255f);
		}

		static void PutInt(byte[] b, int at, int v)
		{
			b[at] = (byte)(v >> 24);
			b[at + 1] = (byte)(v >> 16);
			b[at + 2] = (byte)(v >> 8);
			b[at + 3] = (byte)v;
		}

		static void WriteChunk(Stream s, string type, byte[] data)
		{
			var head = new byte[8];
			PutInt(head, 0, data.Length);
			for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
			s.Write(head, 0, 8);
			s.Write(data, 0, data.Length);
			uint crc = Crc32(0xFFFFFFFFu, head, 4, 4);
			crc = Crc32(crc, data, 0, data.Length) ^ 0xFFFFFFFFu;
			var tail = new byte[4];
			PutInt(tail, 0, (int)crc);
			s.Write(tail, 0, 4);
		}

		static uint[] crcTable;

		static uint Crc32(uint crc, byte[] b, int start, int count)
		{
			if (crcTable == null)
			{
				var t = new uint[256];
				for (uint n = 0; n < 256; n++)
				{
					uint c = n;
					for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
					t[n] = c;
				}
				crcTable = t;
			}
			for (int i = start; i < start + count; i++) crc = crcTable[(crc ^ b[i]) & 0xFF] ^ (crc >> 8);
			return crc;
		}
	}

	public class RenderTexture : Texture
	{
		internal int depth;
		internal RenderTextureFormat format;

		public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.ARGB32) { }
		public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
		{
			w = width;
			h = height;
			this.depth = depth;
			this.format = format;
		}

		public static RenderTexture active { get; set; }

		public static RenderTexture GetTemporary(int width, int height, int depthBuffer)
		{
			return new RenderTexture(width, height, depthBuffer);
		}
		public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format)
		{
			return new RenderTexture(width, height, depthBuffer, format);
		}

		public static void ReleaseTemporary(RenderTexture temp) { }

		public void DiscardContents() { }
	}

	public static class Graphics
	{
		// Nothing is rendered: a blit through a shader draws nothing.
		public static void Blit(Texture source, RenderTexture dest) { }
		public static void Blit(Texture source, RenderTexture dest, Material mat) { }
	}

	// ---------------------------------------------------------------- shaders and materials

	public sealed class Shader : Object
	{
		static readonly Dictionary<string, Shader> found = new Dictionary<string, Shader>();
		internal static readonly Dictionary<string, float> globalFloats = new Dictionary<string, float>();
		internal static readonly Dictionary<string, Color> globalColors = new Dictionary<string, Color>();
		internal static readonly Dictionary<string, Texture> globalTextures = new Dictionary<string, Texture>();

		internal Shader(string name) { this.name = name; }

		// The shader of that name (the same object each time); every name is there.
		public static Shader Find(string name)
		{
			if (name == null) return null;
			Shader s;
			if (!found.TryGetValue(name, out s) || s == null)
			{
				s = new Shader(name);
				found[name] = s;
			}
			return s;
		}

		public static int globalMaximumLOD { get; set; } = int.MaxValue;

		public static void SetGlobalFloat(string propertyName, float value) { globalFloats[propertyName] = value; }
		public static void SetGlobalColor(string propertyName, Color color) { globalColors[propertyName] = color; }
		public static void SetGlobalTexture(string propertyName, Texture tex) { globalTextures[propertyName] = tex; }
	}

	public class Material : Object
	{
		internal readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		internal readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		internal readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		internal readonly Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
		internal readonly Dictionary<string, Vector2> textureScales = new Dictionary<string, Vector2>();

		public Material(Shader shader)
		{
			name = "";
			this.shader = shader;
		}

		// A material from shader source: the shader takes the name in `Shader "Name"` (or the whole text).
		public Material(string contents)
		{
			name = "";
			string shaderName = contents ?? "";
			int q = shaderName.IndexOf('"');
			if (shaderName.TrimStart().StartsWith("Shader") && q >= 0)
			{
				int end = shaderName.IndexOf('"', q + 1);
				if (end > q) shaderName = shaderName.Substring(q + 1, end - q - 1);
			}
			shader = Shader.Find(shaderName);
		}

		// A copy with its own property values (Renderer.material instantiates the shared one so).
		internal Material Copy()
		{
			var m = new Material(shader) { name = name + " (Instance)" };
			foreach (var p in floats) m.floats[p.Key] = p.Value;
			foreach (var p in colors) m.colors[p.Key] = p.Value;
			foreach (var p in textures) m.textures[p.Key] = p.Value;
			foreach (var p in vectors) m.vectors[p.Key] = p.Value;
			foreach (var p in textureScales) m.textureScales[p.Key] = p.Value;
			return m;
		}

		public Shader shader { get; set; }

		// The "_Color" property; white until set, as the usual shaders declare it.
		public Color color
		{
			get
			{
				Color c;
				return colors.TryGetValue("_Color", out c) ? c : new Color(1f, 1f, 1f, 1f);
			}
			set { colors["_Color"] = value; }
		}

		public void SetFloat(string propertyName, float value) { floats[propertyName] = value; }
		public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
		public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }
		public void SetVector(string propertyName, Vector4 vector) { vectors[propertyName] = vector; }
		public void SetTextureScale(string propertyName, Vector2 scale) { textureScales[propertyName] = scale; }
	}

	// ---------------------------------------------------------------- meshes, renderers, colliders

	public sealed class Mesh : Object
	{
		Vector3[] verts = new Vector3[0];

		public Mesh() { name = ""; }

		// A copy of the vertex array, as Unity returns.
		public Vector3[] vertices
		{
			get { return (Vector3[])verts.Clone(); }
			set { verts = value != null ? (Vector3[])value.Clone() : new Vector3[0]; }
		}

		public int vertexCount { get { return verts.Length; } }
		public int[] triangles { get; set; } = new int[0];
		public Vector3[] normals { get; set; }
		public Vector4[] tangents { get; set; }
		public Vector2[] uv { get; set; }

		internal Mesh Copy()
		{
			var m = new Mesh { name = name + " Instance" };
			m.verts = (Vector3[])verts.Clone();
			m.triangles = (int[])triangles.Clone();
			m.normals = normals;
			m.tangents = tangents;
			m.uv = uv;
			return m;
		}

		// World-space box of the vertices placed by the transform (scale, rotation, position).
		internal Bounds WorldBounds(Transform t)
		{
			if (verts.Length == 0) return new Bounds(t.position, Vector3.zero);
			Vector3 s = t.localScale;
			Vector3 min = Vector3.zero, max = Vector3.zero;
			for (int i = 0; i < verts.Length; i++)
			{
				Vector3 v = verts[i];
				Vector3 p = t.position + t.rotation * new Vector3(v.x * s.x, v.y * s.y, v.z * s.z);
				if (i == 0) { min = p; max = p; continue; }
				min = Vector3.Min(min, p);
				max = Vector3.Max(max, p);
			}
			var b = new Bounds();
			b.SetMinMax(min, max);
			return b;
		}
	}

	public sealed class MeshFilter : Component
	{
		Mesh shared;
		bool instanced;

		// This filter's own mesh: the first read copies the shared mesh (or makes an empty one).
		public Mesh mesh
		{
			get
			{
				if (!instanced || shared == null)
				{
					shared = shared != null ? shared.Copy() : new Mesh();
					instanced = true;
				}
				return shared;
			}
			set
			{
				shared = value;
				instanced = true;
			}
		}

		public Mesh sharedMesh
		{
			get { return shared; }
			set
			{
				shared = value;
				instanced = false;
			}
		}
	}

	public class Renderer : Component
	{
		Material shared;
		bool instanced;

		public bool enabled { get; set; } = true;
		public bool castShadows { get; set; } = true;
		public bool receiveShadows { get; set; } = true;

		// This renderer's own material: the first read copies the shared one (or makes a default one).
		public Material material
		{
			get
			{
				if (!instanced || shared == null)
				{
					shared = shared != null ? shared.Copy() : new Material(Shader.Find("Diffuse"));
					instanced = true;
				}
				return shared;
			}
			set
			{
				shared = value;
				instanced = true;
			}
		}

		public Material sharedMaterial { get { return shared; } }

		// World box of the MeshFilter's mesh; a point at the position without one.
		public Bounds bounds
		{
			get
			{
				MeshFilter mf = GetComponent<MeshFilter>();
				Mesh m = mf != null ? mf.sharedMesh : null;
				return m != null ? m.WorldBounds(transform) : new Bounds(transform.position, Vector3.zero);
			}
		}
	}

	public class MeshRenderer : Renderer { }

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }

		internal virtual Mesh shape
		{
			get
			{
				MeshFilter mf = GetComponent<MeshFilter>();
				return mf != null ? mf.sharedMesh : null;
			}
		}

		// World box of the collider's mesh; a point at the position without one.
		public Bounds bounds
		{
			get
			{
				Mesh m = shape;
				return m != null ? m.WorldBounds(transform) : new Bounds(transform.position, Vector3.zero);
			}
		}
	}

	public class MeshCollider : Collider
	{
		Mesh mesh;

		public bool convex { get; set; }

		// Until set, the mesh of the MeshFilter beside it (as Unity assigns it when the collider is added).
		public Mesh sharedMesh
		{
			get { return mesh ?? base.shape; }
			set { mesh = value; }
		}

		internal override Mesh shape { get { return sharedMesh; } }
	}

	public struct RaycastHit
	{
		public Vector3 point { get; internal set; }
		public Vector3 normal { get; internal set; }
		public int triangleIndex { get; internal set; }
		public Transform transform { get; internal set; }
	}

	public static class Physics
	{
		// Meshes carry no triangles here: a ray hits nothing.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			return false;
		}
	}

	// ---------------------------------------------------------------- camera and light

	public sealed class Camera : Behaviour
	{
		Matrix4x4 customProjection;
		bool hasCustomProjection;

		internal float fieldOfView = 60f;
		internal float nearClipPlane = 0.3f;
		internal float farClipPlane = 1000f;
		internal Shader replacementShader;
		internal string replacementTag;

		// The first enabled camera of the scene.
		public static Camera main
		{
			get
			{
				foreach (Camera c in GameObject.AllComponents<Camera>()) if (c.enabled) return c;
				return null;
			}
		}

		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public int cullingMask { get; set; } = -1;
		public Color backgroundColor { get; set; } = new Color(0.192f, 0.302f, 0.475f, 0.02f);
		public RenderTexture targetTexture { get; set; }

		// Viewport rect, 0..1 of the screen.
		public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);

		internal Rect pixelRect
		{
			get
			{
				Rect r = rect;
				return new Rect(r.x * Screen.width, r.y * Screen.height, r.width * Screen.width, r.height * Screen.height);
			}
		}

		internal float aspect
		{
			get
			{
				Rect p = pixelRect;
				return p.height > 0f ? p.width / p.height : 1f;
			}
		}

		// OpenGL-style projection (camera looks down -z in view space), as Unity's; or the one set.
		public Matrix4x4 projectionMatrix
		{
			get { return hasCustomProjection ? customProjection : DefaultProjection(); }
			set
			{
				customProjection = value;
				hasCustomProjection = true;
			}
		}

		public void ResetProjectionMatrix() { hasCustomProjection = false; }

		public void SetReplacementShader(Shader shader, string replacementTag)
		{
			replacementShader = shader;
			this.replacementTag = replacementTag;
		}

		Matrix4x4 DefaultProjection()
		{
			float n = nearClipPlane, f = farClipPlane;
			var m = new Matrix4x4();
			if (orthographic)
			{
				m.m00 = 1f / (orthographicSize * aspect);
				m.m11 = 1f / orthographicSize;
				m.m22 = -2f / (f - n);
				m.m23 = -(f + n) / (f - n);
				m.m33 = 1f;
			}
			else
			{
				float t = 1f / (float)Math.Tan(fieldOfView * Math.PI / 360.0);
				m.m00 = t / aspect;
				m.m11 = t;
				m.m22 = -(f + n) / (f - n);
				m.m23 = -2f * f * n / (f - n);
				m.m32 = -1f;
			}
			return m;
		}

		// Screen pixels (origin bottom-left) and, in z, the distance in front of the camera.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Transform t = transform;
			Vector3 d = position - t.position;
			float ex = Vector3.Dot(d, t.right), ey = Vector3.Dot(d, t.up), ez = Vector3.Dot(d, t.forward);
			Matrix4x4 p = projectionMatrix;
			float vz = -ez;
			float cx = p.m00 * ex + p.m01 * ey + p.m02 * vz + p.m03;
			float cy = p.m10 * ex + p.m11 * ey + p.m12 * vz + p.m13;
			float cw = p.m30 * ex + p.m31 * ey + p.m32 * vz + p.m33;
			Rect px = pixelRect;
			return new Vector3(px.x + (cx / cw + 1f) * 0.5f * px.width, px.y + (cy / cw + 1f) * 0.5f * px.height, ez);
		}

		// The world point at screen (x, y) and z in front of the camera.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Transform t = transform;
			Rect px = pixelRect;
			float nx = px.width != 0f ? (position.x - px.x) / px.width * 2f - 1f : 0f;
			float ny = px.height != 0f ? (position.y - px.y) / px.height * 2f - 1f : 0f;
			float vz = -position.z;
			Matrix4x4 p = projectionMatrix;
			// Solve clip.xy / clip.w = (nx, ny) for the view-space x, y at depth z.
			float a11 = p.m00 - nx * p.m30, a12 = p.m01 - nx * p.m31;
			float a21 = p.m10 - ny * p.m30, a22 = p.m11 - ny * p.m31;
			float b1 = nx * (p.m32 * vz + p.m33) - (p.m02 * vz + p.m03);
			float b2 = ny * (p.m32 * vz + p.m33) - (p.m12 * vz + p.m13);
			float det = a11 * a22 - a12 * a21;
			float x = 0f, y = 0f;
			if (det != 0f)
			{
				x = (b1 * a22 - a12 * b2) / det;
				y = (a11 * b2 - b1 * a21) / det;
			}
			return t.position + t.right * x + t.up * y + t.forward * position.z;
		}

		// From the near plane through the screen point.
		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 a = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
			Vector3 b = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane + 1f));
			return new Ray(a, (b - a).normalized);
		}
	}

	public enum LightShadows { None = 0, Hard = 1, Soft = 2 }

	public sealed class Light : Behaviour
	{
		public LightShadows shadows { get; set; }
		public float intensity { get; set; } = 1f;
		public float shadowStrength { get; set; } = 1f;
	}

	// ---------------------------------------------------------------- audio, text, bundles, async

	public sealed class AudioClip : Object
	{
		internal AudioClip() { name = ""; }
	}

	public sealed class AudioSource : Behaviour
	{
		// No sound here: the clip asked for is only remembered.
		internal AudioClip lastPlayed;

		public void PlayOneShot(AudioClip clip) { lastPlayed = clip; }
	}

	public class TextAsset : Object
	{
		readonly string content;

		public TextAsset(string text)
		{
			name = "";
			content = text ?? "";
		}

		public string text { get { return content; } }
	}

	public class AsyncOperation : YieldInstruction, IWaitable
	{
		internal AsyncOperation() { }

		// The stand-in's operations finish at once.
		public bool isDone { get { return true; } }

		bool IWaitable.Waiting { get { return !isDone; } }
	}

	public sealed class AssetBundleCreateRequest : AsyncOperation
	{
		readonly AssetBundle bundle;

		internal AssetBundleCreateRequest(AssetBundle bundle) { this.bundle = bundle; }

		public AssetBundle assetBundle { get { return bundle; } }
	}

	public sealed class AssetBundle : Object
	{
		internal readonly byte[] data;

		internal AssetBundle(byte[] data)
		{
			name = "";
			this.data = data;
		}

		// A holder of the bytes: nothing in them is read.
		public static AssetBundleCreateRequest LoadFromMemoryAsync(byte[] binary)
		{
			return new AssetBundleCreateRequest(new AssetBundle(binary));
		}

		public void Unload(bool unloadAllLoadedObjects) { }
	}

	public static class Resources
	{
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}
}
