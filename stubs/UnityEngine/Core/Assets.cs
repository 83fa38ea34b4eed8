// Stand-in for the Unity engine: asset types (Texture, Texture2D, RenderTexture, Sprite, Material, Shader, TextAsset, ScriptableObject) that keep their values; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
	public enum TextureFormat
	{
		Alpha8 = 1,
		ARGB4444 = 2,
		RGB24 = 3,
		RGBA32 = 4,
		ARGB32 = 5
	}

	public enum RenderTextureFormat
	{
		ARGB32 = 0,
		Depth = 1,
		ARGBHalf = 2,
		Default = 7
	}

	public class Texture : Object
	{
		[SerializeField] internal int m_Width;
		[SerializeField] internal int m_Height;

		public int width
		{
			get { return m_Width; }
			set { m_Width = value; }
		}

		public int height
		{
			get { return m_Height; }
			set { m_Height = value; }
		}
	}

	/// <summary>A texture with its pixels kept in memory.</summary>
	public sealed class Texture2D : Texture
	{
		[SerializeField] private Color[] m_Pixels;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
		{
		}

		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
		{
			m_Width = width;
			m_Height = height;
			format = textureFormat;
			m_Pixels = new Color[Math.Max(0, width * height)];
		}

		public TextureFormat format { get; private set; }

		internal void resize(int width, int height)
		{
			m_Width = width;
			m_Height = height;
			m_Pixels = new Color[Math.Max(0, width * height)];
		}

		public Color GetPixel(int x, int y)
		{
			if (m_Width == 0 || m_Height == 0) return Color.clear;
			// Out-of-range coordinates are always clamped here. Unity clamps or repeats them by
			// the texture's wrap mode, which repeats by default.
			x = Mathf.Clamp(x, 0, m_Width - 1);
			y = Mathf.Clamp(y, 0, m_Height - 1);
			return m_Pixels[y * m_Width + x];
		}

		public void SetPixel(int x, int y, Color color)
		{
			if (x < 0 || y < 0 || x >= m_Width || y >= m_Height) return;
			m_Pixels[y * m_Width + x] = color;
		}

		public Color[] GetPixels() { return (Color[])m_Pixels.Clone(); }

		public void SetPixels(Color[] colors)
		{
			Array.Copy(colors, m_Pixels, Math.Min(colors.Length, m_Pixels.Length));
		}

		/// <summary>Unity uploads the pixels to the GPU here; the stand-in reads them from memory, so they are already in effect.</summary>
		public void Apply()
		{
		}

		/// <summary>As the three-argument form; mipmaps are not kept here, so recalculateMipMaps changes nothing.</summary>
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
		{
			ReadPixels(source, destX, destY);
		}

		/// <summary>Reads pixels from the active RenderTexture (what was blitted into it) into this texture at (destX, destY).</summary>
		public void ReadPixels(Rect source, int destX, int destY)
		{
			RenderTexture rt = RenderTexture.active;
			for (int y = 0; y < (int)source.height; y++)
			{
				for (int x = 0; x < (int)source.width; x++)
				{
					Color c = (object)rt == null ? Color.black : rt.getPixel((int)source.x + x, (int)source.y + y);
					SetPixel(destX + x, destY + y, c);
				}
			}
		}
	}

	/// <summary>A render target; it keeps the pixels blitted into it.</summary>
	public class RenderTexture : Texture
	{
		private static readonly List<RenderTexture> s_Pool = new List<RenderTexture>();
		private Color[] m_Pixels;

		public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
		{
			m_Width = width;
			m_Height = height;
			this.depth = depth;
			this.format = format;
		}

		public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default)
		{
		}

		public int depth { get; set; }

		public RenderTextureFormat format { get; set; }

		public static RenderTexture active { get; set; }

		public bool Create()
		{
			m_Pixels = new Color[Math.Max(0, m_Width * m_Height)];
			return true;
		}

		public void Release()
		{
			m_Pixels = null;
		}

		internal Color getPixel(int x, int y)
		{
			if (m_Pixels == null || x < 0 || y < 0 || x >= m_Width || y >= m_Height) return Color.clear;
			return m_Pixels[y * m_Width + x];
		}

		internal void copyFrom(Texture source)
		{
			if (m_Pixels == null) Create();
			Texture2D t = source as Texture2D;
			RenderTexture r = source as RenderTexture;
			for (int y = 0; y < m_Height; y++)
			{
				for (int x = 0; x < m_Width; x++)
				{
					int sx = source.width == 0 ? 0 : x * source.width / Math.Max(1, m_Width);
					int sy = source.height == 0 ? 0 : y * source.height / Math.Max(1, m_Height);
					Color c = (object)t != null ? t.GetPixel(sx, sy) : (object)r != null ? r.getPixel(sx, sy) : Color.clear;
					m_Pixels[y * m_Width + x] = c;
				}
			}
		}

		public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format)
		{
			for (int i = 0; i < s_Pool.Count; i++)
			{
				RenderTexture rt = s_Pool[i];
				if (rt.m_Width == width && rt.m_Height == height && rt.depth == depthBuffer && rt.format == format && !rt.m_Destroyed)
				{
					s_Pool.RemoveAt(i);
					return rt;
				}
			}
			RenderTexture created = new RenderTexture(width, height, depthBuffer, format);
			created.Create();
			return created;
		}

		/// <summary>
		/// readWrite is ignored here. Unity uses it to choose linear or sRGB conversion for the
		/// texture.
		/// </summary>
		public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format, RenderTextureReadWrite readWrite)
		{
			return GetTemporary(width, height, depthBuffer, format);
		}

		public static RenderTexture GetTemporary(int width, int height, int depthBuffer) { return GetTemporary(width, height, depthBuffer, RenderTextureFormat.Default); }

		public static void ReleaseTemporary(RenderTexture temp)
		{
			if ((object)temp != null && !s_Pool.Contains(temp)) s_Pool.Add(temp);
		}
	}

	public enum SpriteMeshType
	{
		FullRect = 0,
		Tight = 1
	}

	public sealed class Sprite : Object
	{
		[SerializeField] private Texture2D m_Texture;
		[SerializeField] private Rect m_Rect;
		[SerializeField] private Vector2 m_Pivot;
		[SerializeField] private float m_PixelsPerUnit = 100f;
		[SerializeField] private Vector4 m_Border;

		private Sprite()
		{
		}

		/// <summary>A sprite over a rectangle of a texture; pivot is normalized as in Unity's API.</summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return Create(texture, rect, pivot, 100f);
		}

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			Sprite s = new Sprite();
			s.m_Texture = texture;
			s.m_Rect = rect;
			s.m_Pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height);
			s.m_PixelsPerUnit = pixelsPerUnit;
			s.name = (object)texture != null ? texture.name : "";
			return s;
		}

		/// <summary>As the four-argument form, with the nine-slice border (left, bottom, right, top) kept; extrude and mesh type shape no mesh here.</summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude, SpriteMeshType meshType, Vector4 border)
		{
			Sprite s = Create(texture, rect, pivot, pixelsPerUnit);
			s.m_Border = border;
			return s;
		}

		/// <summary>A blank sprite standing for an image the host does not have.</summary>
		internal static Sprite placeholder(string name)
		{
			Sprite s = new Sprite();
			s.name = name;
			return s;
		}

		public Texture2D texture { get { return m_Texture; } }
		public Rect rect { get { return m_Rect; } }
		public Rect textureRect { get { return m_Rect; } }
		public float pixelsPerUnit { get { return m_PixelsPerUnit; } }
		public Vector4 border { get { return m_Border; } }
	}

	public class Shader : Object
	{
		private static readonly Dictionary<string, int> s_PropertyIds = new Dictionary<string, int>();
		private static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();

		private Shader()
		{
		}

		/// <summary>The shader of that name (one object per name; the host compiles none).</summary>
		public static Shader Find(string name)
		{
			Shader s;
			// Any name gets a shader here, created on its first request. Unity's Shader.Find
			// returns null for a shader it cannot find.
			if (!s_Shaders.TryGetValue(name, out s))
			{
				s = new Shader();
				s.name = name;
				s_Shaders[name] = s;
			}
			return s;
		}

		/// <summary>A stable id per property name.</summary>
		public static int PropertyToID(string name)
		{
			int id;
			if (!s_PropertyIds.TryGetValue(name, out id))
			{
				id = s_PropertyIds.Count + 1;
				s_PropertyIds[name] = id;
			}
			return id;
		}

		internal static string nameOf(int id)
		{
			foreach (KeyValuePair<string, int> pair in s_PropertyIds)
			{
				if (pair.Value == id) return pair.Key;
			}
			return "#" + id;
		}
	}

	/// <summary>A material: a shader and the property values set on it.</summary>
	public class Material : Object
	{
		private Dictionary<string, object> m_Values = new Dictionary<string, object>();
		private HashSet<string> m_Keywords = new HashSet<string>();

		public Material(Shader shader)
		{
			this.shader = shader;
			name = (object)shader != null ? shader.name : "";
		}

		public Material(Material source)
		{
			shader = source.shader;
			name = source.name;
			renderQueue = source.renderQueue;
			m_Values = new Dictionary<string, object>(source.m_Values);
			m_Keywords = new HashSet<string>(source.m_Keywords);
		}

		public Shader shader { get; set; }

		public int renderQueue { get; set; }

		public Color color
		{
			get { return GetColor("_Color"); }
			set { SetColor("_Color", value); }
		}

		public Texture mainTexture
		{
			get { return GetTexture("_MainTex"); }
			set { SetTexture("_MainTex", value); }
		}

		/// <summary>
		/// Unity answers HasProperty from the properties the shader declares. Here it is true only
		/// for a name that has had a value set on this material, or on the material it was copied
		/// from.
		/// </summary>
		public bool HasProperty(string name) { return m_Values.ContainsKey(name); }
		public bool HasProperty(int nameID) { return HasProperty(Shader.nameOf(nameID)); }

		private T get<T>(string name, T fallback)
		{
			object v;
			return m_Values.TryGetValue(name, out v) && v is T t ? t : fallback;
		}

		public void SetFloat(string name, float value) { m_Values[name] = value; }
		public void SetFloat(int nameID, float value) { SetFloat(Shader.nameOf(nameID), value); }
		/// <summary>
		/// An unset property reads as 0 here, or clear for GetColor and null for GetTexture. Unity
		/// gives the shader's default value instead.
		/// </summary>
		public float GetFloat(string name) { return get(name, 0f); }
		public float GetFloat(int nameID) { return GetFloat(Shader.nameOf(nameID)); }
		public void SetColor(string name, Color value) { m_Values[name] = value; }
		public void SetColor(int nameID, Color value) { SetColor(Shader.nameOf(nameID), value); }
		public Color GetColor(string name) { return get(name, Color.clear); }
		public Color GetColor(int nameID) { return GetColor(Shader.nameOf(nameID)); }
		public void SetVector(string name, Vector4 value) { m_Values[name] = value; }
		public void SetVector(int nameID, Vector4 value) { SetVector(Shader.nameOf(nameID), value); }
		public void SetTexture(string name, Texture value) { m_Values[name] = value; }
		public void SetTexture(int nameID, Texture value) { SetTexture(Shader.nameOf(nameID), value); }
		public Texture GetTexture(string name) { return get<Texture>(name, null); }
	}

	public class TextAsset : Object
	{
		private readonly byte[] m_Bytes;

		public TextAsset() : this("")
		{
		}

		public TextAsset(string text)
		{
			m_Bytes = Encoding.UTF8.GetBytes(text ?? "");
		}

		internal TextAsset(byte[] bytes)
		{
			m_Bytes = bytes;
		}

		public string text { get { return Encoding.UTF8.GetString(m_Bytes); } }

		public override string ToString() { return text; }
	}

	public class ScriptableObject : Object
	{
		public static ScriptableObject CreateInstance(Type type)
		{
			ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
			Host.awakeScriptable(so);
			return so;
		}

		public static T CreateInstance<T>() where T : ScriptableObject
		{
			return (T)CreateInstance(typeof(T));
		}
	}
}
