// Stand-in for the Unity engine: smaller pieces (KeyCode, image decoding, sprite atlases, sprite UVs, clipboard, crash, assertions, serialization attributes, rendering enums).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0,
		Backspace = 8,
		Tab = 9,
		Return = 13,
		Escape = 27,
		Space = 32,
		Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52, Alpha5 = 53, Alpha6 = 54, Alpha7 = 55, Alpha8 = 56, Alpha9 = 57,
		A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, J = 106, K = 107, L = 108, M = 109,
		N = 110, O = 111, P = 112, Q = 113, R = 114, S = 115, T = 116, U = 117, V = 118, W = 119, X = 120, Y = 121, Z = 122,
		Delete = 127,
		UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
		F1 = 282, F2 = 283, F3 = 284, F4 = 285, F5 = 286, F6 = 287, F7 = 288, F8 = 289, F9 = 290, F10 = 291, F11 = 292, F12 = 293,
		Mouse0 = 323, Mouse1 = 324, Mouse2 = 325
	}

	public enum RenderTextureReadWrite
	{
		Default = 0,
		Linear = 1,
		sRGB = 2
	}

	/// <summary>Image decoding into textures: PNG (8-bit grey, RGB, RGBA, palette; not interlaced) and baseline JPEG.</summary>
	public static partial class ImageConversion
	{
		/// <summary>Decodes PNG or baseline JPEG data into the texture (resizing it); false when the data is neither.</summary>
		public static bool LoadImage(this Texture2D tex, byte[] data)
		{
			Color[] pixels;
			int w, h;
			if (!decodePng(data, out w, out h, out pixels) && !Jpeg.decode(data, out w, out h, out pixels)) return false;
			tex.resize(w, h);
			tex.SetPixels(pixels);
			return true;
		}

		private static uint readBE(byte[] d, int i)
		{
			return (uint)(d[i] << 24 | d[i + 1] << 16 | d[i + 2] << 8 | d[i + 3]);
		}

		private static bool decodePng(byte[] d, out int w, out int h, out Color[] pixels)
		{
			w = h = 0;
			pixels = null;
			if (d == null || d.Length < 8 || d[0] != 137 || d[1] != 80 || d[2] != 78 || d[3] != 71) return false;
			int pos = 8, colorType = 0, depth = 0, interlace = 0;
			MemoryStream idat = new MemoryStream();
			byte[] palette = null;
			while (pos + 8 <= d.Length)
			{
				int len = (int)readBE(d, pos);
				string type = System.Text.Encoding.ASCII.GetString(d, pos + 4, 4);
				int start = pos + 8;
				if (start + len > d.Length) return false;
				if (type == "IHDR")
				{
					w = (int)readBE(d, start);
					h = (int)readBE(d, start + 4);
					depth = d[start + 8];
					colorType = d[start + 9];
					interlace = d[start + 12];
				}
				else if (type == "PLTE")
				{
					palette = new byte[len];
					Array.Copy(d, start, palette, 0, len);
				}
				else if (type == "IDAT") idat.Write(d, start, len);
				else if (type == "IEND") break;
				pos = start + len + 4;
			}
			int channels = colorType == 0 ? 1 : colorType == 2 ? 3 : colorType == 3 ? 1 : colorType == 4 ? 2 : colorType == 6 ? 4 : 0;
			if (depth != 8 || interlace != 0 || channels == 0 || w <= 0 || h <= 0 || (colorType == 3 && palette == null)) return false;
			byte[] raw;
			idat.Position = 0;
			using (ZLibStream zs = new ZLibStream(idat, CompressionMode.Decompress))
			using (MemoryStream o = new MemoryStream())
			{
				zs.CopyTo(o);
				raw = o.ToArray();
			}
			int stride = w * channels;
			if (raw.Length < (stride + 1) * h) return false;
			byte[] prev = new byte[stride];
			byte[] cur = new byte[stride];
			pixels = new Color[w * h];
			for (int y = 0; y < h; y++)
			{
				int f = raw[y * (stride + 1)];
				Array.Copy(raw, y * (stride + 1) + 1, cur, 0, stride);
				for (int i = 0; i < stride; i++)
				{
					int a = i >= channels ? cur[i - channels] : 0;
					int b = prev[i];
					int c = i >= channels ? prev[i - channels] : 0;
					int v = cur[i];
					switch (f)
					{
						case 1: v += a; break;
						case 2: v += b; break;
						case 3: v += (a + b) / 2; break;
						case 4:
							int p = a + b - c, pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c);
							v += (pa <= pb && pa <= pc) ? a : (pb <= pc ? b : c);
							break;
					}
					cur[i] = (byte)v;
				}
				int row = h - 1 - y;
				for (int x = 0; x < w; x++)
				{
					int i = x * channels;
					Color32 col;
					switch (colorType)
					{
						case 0: col = new Color32(cur[i], cur[i], cur[i], 255); break;
						case 2: col = new Color32(cur[i], cur[i + 1], cur[i + 2], 255); break;
						case 3: int pi = cur[i] * 3; col = pi + 2 < palette.Length ? new Color32(palette[pi], palette[pi + 1], palette[pi + 2], 255) : new Color32(0, 0, 0, 255); break;
						case 4: col = new Color32(cur[i], cur[i], cur[i], cur[i + 1]); break;
						default: col = new Color32(cur[i], cur[i + 1], cur[i + 2], cur[i + 3]); break;
					}
					pixels[row * w + x] = col;
				}
				byte[] t = prev;
				prev = cur;
				cur = t;
			}
			return true;
		}
	}
}

namespace UnityEngine.U2D
{
	/// <summary>A set of sprites looked up by name.</summary>
	public class SpriteAtlas : Object
	{
		[SerializeField] private Sprite[] m_Sprites = new Sprite[0];

		/// <summary>A copy of the packed sprite of that name, or null.</summary>
		public Sprite GetSprite(string name)
		{
			foreach (Sprite s in m_Sprites)
			{
				if (s != null && s.name == name) return Object.Instantiate(s);
			}
			return null;
		}
	}
}

namespace UnityEngine.Sprites
{
	public static class DataUtility
	{
		/// <summary>The sprite's rect in its texture as UVs (xMin, yMin, xMax, yMax).</summary>
		public static Vector4 GetOuterUV(Sprite sprite)
		{
			if (sprite == null || sprite.texture == null || sprite.texture.width == 0 || sprite.texture.height == 0) return new Vector4(0f, 0f, 1f, 1f);
			Rect r = sprite.textureRect;
			float w = sprite.texture.width, h = sprite.texture.height;
			return new Vector4(r.xMin / w, r.yMin / h, r.xMax / w, r.yMax / h);
		}
	}
}

namespace UnityEngine.Diagnostics
{
	public enum ForcedCrashCategory
	{
		AccessViolation = 0,
		FatalError = 1,
		Abort = 2,
		PureVirtualFunction = 3,
		MonoAbort = 4
	}

	public static class Utils
	{
		/// <summary>Ends the process at once, as Unity's forced crash does.</summary>
		public static void ForceCrash(ForcedCrashCategory crashCategory)
		{
			Environment.FailFast("Utils.ForceCrash: " + crashCategory);
		}
	}
}

namespace UnityEngine.Rendering
{
	public enum CompareFunction
	{
		Disabled = 0,
		Never = 1,
		Less = 2,
		Equal = 3,
		LessEqual = 4,
		Greater = 5,
		NotEqual = 6,
		GreaterEqual = 7,
		Always = 8
	}
}
