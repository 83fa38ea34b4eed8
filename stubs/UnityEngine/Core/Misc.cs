// Stand-in for the Unity engine: smaller pieces (KeyCode, image encoding and decoding, sprite atlases, sprite UVs, clipboard, crash, assertions, serialization attributes, rendering enums).
using System;
using System.Collections.Generic;
using System.IO;
using StbImageSharp;
using StbImageWriteSharp;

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

	/// <summary>Image encoding and decoding for textures, through the StbImageSharp and StbImageWriteSharp packages.</summary>
	public static class ImageConversion
	{
		/// <summary>Decodes image data (PNG, JPEG, ...) into the texture (resizing it); false, the texture unchanged, when the data is no image.</summary>
		public static bool LoadImage(this Texture2D tex, byte[] data)
		{
			ImageResult image;
			try
			{
				image = ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
			}
			catch (Exception)
			{
				return false;
			}
			int w = image.Width, h = image.Height;
			byte[] d = image.Data;
			Color[] pixels = new Color[w * h];
			for (int y = 0; y < h; y++)
			{
				for (int x = 0; x < w; x++)
				{
					int i = (y * w + x) * 4;
					pixels[(h - 1 - y) * w + x] = new Color32(d[i], d[i + 1], d[i + 2], d[i + 3]);
				}
			}
			tex.resize(w, h);
			tex.SetPixels(pixels);
			return true;
		}

		/// <summary>The texture as a JPEG at the given quality (1..100); alpha is dropped.</summary>
		public static byte[] EncodeToJPG(this Texture2D tex, int quality)
		{
			int w = tex.width, h = tex.height;
			Color[] pixels = tex.GetPixels();
			byte[] rgb = new byte[w * h * 3];
			for (int y = 0; y < h; y++)
			{
				for (int x = 0; x < w; x++)
				{
					Color32 c = pixels[(h - 1 - y) * w + x];
					int i = (y * w + x) * 3;
					rgb[i] = c.r;
					rgb[i + 1] = c.g;
					rgb[i + 2] = c.b;
				}
			}
			using (MemoryStream s = new MemoryStream())
			{
				new ImageWriter().WriteJpg(rgb, w, h, StbImageWriteSharp.ColorComponents.RedGreenBlue, s, Mathf.Clamp(quality, 1, 100));
				return s.ToArray();
			}
		}

		public static byte[] EncodeToJPG(this Texture2D tex)
		{
			return EncodeToJPG(tex, 75);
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
