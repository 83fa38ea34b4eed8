// Stand-in for the Unity engine: baseline JPEG encoding (Texture2D.EncodeToJPG) and decoding (Texture2D.LoadImage), written out as the JPEG standard describes.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static partial class ImageConversion
	{
		/// <summary>The texture as a baseline JPEG (YCbCr, no subsampling) at the given quality (1..100).</summary>
		public static byte[] EncodeToJPG(this Texture2D tex, int quality)
		{
			return Jpeg.encode(tex, Mathf.Clamp(quality, 1, 100));
		}

		public static byte[] EncodeToJPG(this Texture2D tex)
		{
			return EncodeToJPG(tex, 75);
		}
	}

	internal static class Jpeg
	{
		internal static readonly int[] ZigZag =
		{
			0, 1, 8, 16, 9, 2, 3, 10, 17, 24, 32, 25, 18, 11, 4, 5, 12, 19, 26, 33, 40, 48, 41, 34, 27, 20, 13, 6, 7, 14, 21, 28,
			35, 42, 49, 56, 57, 50, 43, 36, 29, 22, 15, 23, 30, 37, 44, 51, 58, 59, 52, 45, 38, 31, 39, 46, 53, 60, 61, 54, 47, 55, 62, 63
		};

		private static readonly int[] LumaQ =
		{
			16, 11, 10, 16, 24, 40, 51, 61, 12, 12, 14, 19, 26, 58, 60, 55, 14, 13, 16, 24, 40, 57, 69, 56, 14, 17, 22, 29, 51, 87, 80, 62,
			18, 22, 37, 56, 68, 109, 103, 77, 24, 35, 55, 64, 81, 104, 113, 92, 49, 64, 78, 87, 103, 121, 120, 101, 72, 92, 95, 98, 112, 100, 103, 99
		};

		private static readonly int[] ChromaQ =
		{
			17, 18, 24, 47, 99, 99, 99, 99, 18, 21, 26, 66, 99, 99, 99, 99, 24, 26, 56, 99, 99, 99, 99, 99, 47, 66, 99, 99, 99, 99, 99, 99,
			99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99
		};

		// Standard Huffman tables (JPEG Annex K.3): code counts per length 1..16, then the values.
		private static readonly byte[] DcLumaBits = { 0, 1, 5, 1, 1, 1, 1, 1, 1, 0, 0, 0, 0, 0, 0, 0 };
		private static readonly byte[] DcLumaVals = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 };
		private static readonly byte[] DcChromaBits = { 0, 3, 1, 1, 1, 1, 1, 1, 1, 1, 1, 0, 0, 0, 0, 0 };
		private static readonly byte[] DcChromaVals = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 };
		private static readonly byte[] AcLumaBits = { 0, 2, 1, 3, 3, 2, 4, 3, 5, 5, 4, 4, 0, 0, 1, 0x7d };
		private static readonly byte[] AcLumaVals =
		{
			0x01, 0x02, 0x03, 0x00, 0x04, 0x11, 0x05, 0x12, 0x21, 0x31, 0x41, 0x06, 0x13, 0x51, 0x61, 0x07, 0x22, 0x71, 0x14, 0x32, 0x81, 0x91, 0xa1, 0x08,
			0x23, 0x42, 0xb1, 0xc1, 0x15, 0x52, 0xd1, 0xf0, 0x24, 0x33, 0x62, 0x72, 0x82, 0x09, 0x0a, 0x16, 0x17, 0x18, 0x19, 0x1a, 0x25, 0x26, 0x27, 0x28,
			0x29, 0x2a, 0x34, 0x35, 0x36, 0x37, 0x38, 0x39, 0x3a, 0x43, 0x44, 0x45, 0x46, 0x47, 0x48, 0x49, 0x4a, 0x53, 0x54, 0x55, 0x56, 0x57, 0x58, 0x59,
			0x5a, 0x63, 0x64, 0x65, 0x66, 0x67, 0x68, 0x69, 0x6a, 0x73, 0x74, 0x75, 0x76, 0x77, 0x78, 0x79, 0x7a, 0x83, 0x84, 0x85, 0x86, 0x87, 0x88, 0x89,
			0x8a, 0x92, 0x93, 0x94, 0x95, 0x96, 0x97, 0x98, 0x99, 0x9a, 0xa2, 0xa3, 0xa4, 0xa5, 0xa6, 0xa7, 0xa8, 0xa9, 0xaa, 0xb2, 0xb3, 0xb4, 0xb5, 0xb6,
			0xb7, 0xb8, 0xb9, 0xba, 0xc2, 0xc3, 0xc4, 0xc5, 0xc6, 0xc7, 0xc8, 0xc9, 0xca, 0xd2, 0xd3, 0xd4, 0xd5, 0xd6, 0xd7, 0xd8, 0xd9, 0xda, 0xe1, 0xe2,
			0xe3, 0xe4, 0xe5, 0xe6, 0xe7, 0xe8, 0xe9, 0xea, 0xf1, 0xf2, 0xf3, 0xf4, 0xf5, 0xf6, 0xf7, 0xf8, 0xf9, 0xfa
		};
		private static readonly byte[] AcChromaBits = { 0, 2, 1, 2, 4, 4, 3, 4, 7, 5, 4, 4, 0, 1, 2, 0x77 };
		private static readonly byte[] AcChromaVals =
		{
			0x00, 0x01, 0x02, 0x03, 0x11, 0x04, 0x05, 0x21, 0x31, 0x06, 0x12, 0x41, 0x51, 0x07, 0x61, 0x71, 0x13, 0x22, 0x32, 0x81, 0x08, 0x14, 0x42, 0x91,
			0xa1, 0xb1, 0xc1, 0x09, 0x23, 0x33, 0x52, 0xf0, 0x15, 0x62, 0x72, 0xd1, 0x0a, 0x16, 0x24, 0x34, 0xe1, 0x25, 0xf1, 0x17, 0x18, 0x19, 0x1a, 0x26,
			0x27, 0x28, 0x29, 0x2a, 0x35, 0x36, 0x37, 0x38, 0x39, 0x3a, 0x43, 0x44, 0x45, 0x46, 0x47, 0x48, 0x49, 0x4a, 0x53, 0x54, 0x55, 0x56, 0x57, 0x58,
			0x59, 0x5a, 0x63, 0x64, 0x65, 0x66, 0x67, 0x68, 0x69, 0x6a, 0x73, 0x74, 0x75, 0x76, 0x77, 0x78, 0x79, 0x7a, 0x82, 0x83, 0x84, 0x85, 0x86, 0x87,
			0x88, 0x89, 0x8a, 0x92, 0x93, 0x94, 0x95, 0x96, 0x97, 0x98, 0x99, 0x9a, 0xa2, 0xa3, 0xa4, 0xa5, 0xa6, 0xa7, 0xa8, 0xa9, 0xaa, 0xb2, 0xb3, 0xb4,
			0xb5, 0xb6, 0xb7, 0xb8, 0xb9, 0xba, 0xc2, 0xc3, 0xc4, 0xc5, 0xc6, 0xc7, 0xc8, 0xc9, 0xca, 0xd2, 0xd3, 0xd4, 0xd5, 0xd6, 0xd7, 0xd8, 0xd9, 0xda,
			0xe2, 0xe3, 0xe4, 0xe5, 0xe6, 0xe7, 0xe8, 0xe9, 0xea, 0xf2, 0xf3, 0xf4, 0xf5, 0xf6, 0xf7, 0xf8, 0xf9, 0xfa
		};

		private struct Code
		{
			public int code;
			public int length;
		}

		private static Code[] buildCodes(byte[] bits, byte[] vals)
		{
			Code[] table = new Code[256];
			int code = 0, k = 0;
			for (int len = 1; len <= 16; len++)
			{
				for (int i = 0; i < bits[len - 1]; i++)
				{
					table[vals[k++]] = new Code { code = code, length = len };
					code++;
				}
				code <<= 1;
			}
			return table;
		}

		private sealed class BitWriter
		{
			private readonly Stream m_Out;
			private int m_Buffer;
			private int m_Count;

			public BitWriter(Stream output) { m_Out = output; }

			public void write(int value, int length)
			{
				for (int i = length - 1; i >= 0; i--)
				{
					m_Buffer = (m_Buffer << 1) | ((value >> i) & 1);
					m_Count++;
					if (m_Count == 8)
					{
						m_Out.WriteByte((byte)m_Buffer);
						if (m_Buffer == 0xFF) m_Out.WriteByte(0);
						m_Buffer = 0;
						m_Count = 0;
					}
				}
			}

			public void flush()
			{
				while (m_Count != 0) write(1, 1);
			}
		}

		private static int[] scaledTable(int[] baseTable, int quality)
		{
			int scale = quality < 50 ? 5000 / quality : 200 - quality * 2;
			int[] t = new int[64];
			for (int i = 0; i < 64; i++) t[i] = Mathf.Clamp((baseTable[i] * scale + 50) / 100, 1, 255);
			return t;
		}

		private static void marker(Stream s, int m, byte[] payload)
		{
			s.WriteByte(0xFF);
			s.WriteByte((byte)m);
			if (payload == null) return;
			s.WriteByte((byte)((payload.Length + 2) >> 8));
			s.WriteByte((byte)(payload.Length + 2));
			s.Write(payload, 0, payload.Length);
		}

		private static void fdct(double[] block)
		{
			double[] tmp = new double[64];
			for (int v = 0; v < 8; v++)
			{
				for (int u = 0; u < 8; u++)
				{
					double sum = 0;
					for (int y = 0; y < 8; y++)
					{
						for (int x = 0; x < 8; x++)
						{
							sum += block[y * 8 + x] * cosTable[x, u] * cosTable[y, v];
						}
					}
					double cu = u == 0 ? Math.Sqrt(0.5) : 1.0, cv = v == 0 ? Math.Sqrt(0.5) : 1.0;
					tmp[v * 8 + u] = 0.25 * cu * cv * sum;
				}
			}
			Array.Copy(tmp, block, 64);
		}

		internal static readonly double[,] cosTable = makeCos();

		private static double[,] makeCos()
		{
			double[,] c = new double[8, 8];
			for (int x = 0; x < 8; x++)
				for (int u = 0; u < 8; u++) c[x, u] = Math.Cos((2 * x + 1) * u * Math.PI / 16.0);
			return c;
		}

		private static void encodeBlock(BitWriter w, double[] block, int[] q, ref int prevDc, Code[] dc, Code[] ac)
		{
			fdct(block);
			int[] z = new int[64];
			for (int i = 0; i < 64; i++) z[i] = (int)Math.Round(block[ZigZag[i]] / q[ZigZag[i]]);
			int diff = z[0] - prevDc;
			prevDc = z[0];
			writeValue(w, diff, dc, 0);
			int run = 0;
			for (int i = 1; i < 64; i++)
			{
				if (z[i] == 0)
				{
					run++;
					continue;
				}
				while (run > 15)
				{
					w.write(ac[0xF0].code, ac[0xF0].length);
					run -= 16;
				}
				writeValue(w, z[i], ac, run);
				run = 0;
			}
			if (run > 0) w.write(ac[0].code, ac[0].length);
		}

		private static void writeValue(BitWriter w, int value, Code[] table, int run)
		{
			int abs = Math.Abs(value), size = 0;
			while (abs > 0)
			{
				size++;
				abs >>= 1;
			}
			Code c = table[(run << 4) | size];
			w.write(c.code, c.length);
			if (size > 0) w.write(value < 0 ? value + (1 << size) - 1 : value, size);
		}

		public static byte[] encode(Texture2D tex, int quality)
		{
			int width = tex.width, height = tex.height;
			int[] ql = scaledTable(LumaQ, quality), qc = scaledTable(ChromaQ, quality);
			MemoryStream s = new MemoryStream();
			marker(s, 0xD8, null);
			marker(s, 0xE0, new byte[] { 0x4A, 0x46, 0x49, 0x46, 0, 1, 1, 0, 0, 1, 0, 1, 0, 0 });
			byte[] dqt = new byte[130];
			dqt[0] = 0;
			dqt[65] = 1;
			for (int i = 0; i < 64; i++)
			{
				dqt[1 + i] = (byte)ql[ZigZag[i]];
				dqt[66 + i] = (byte)qc[ZigZag[i]];
			}
			marker(s, 0xDB, dqt);
			marker(s, 0xC0, new byte[] { 8, (byte)(height >> 8), (byte)height, (byte)(width >> 8), (byte)width, 3, 1, 0x11, 0, 2, 0x11, 1, 3, 0x11, 1 });
			List<byte> dht = new List<byte>();
			addTable(dht, 0x00, DcLumaBits, DcLumaVals);
			addTable(dht, 0x10, AcLumaBits, AcLumaVals);
			addTable(dht, 0x01, DcChromaBits, DcChromaVals);
			addTable(dht, 0x11, AcChromaBits, AcChromaVals);
			marker(s, 0xC4, dht.ToArray());
			marker(s, 0xDA, new byte[] { 3, 1, 0x00, 2, 0x11, 3, 0x11, 0, 63, 0 });
			Code[] dcl = buildCodes(DcLumaBits, DcLumaVals), acl = buildCodes(AcLumaBits, AcLumaVals);
			Code[] dcc = buildCodes(DcChromaBits, DcChromaVals), acc = buildCodes(AcChromaBits, AcChromaVals);
			BitWriter w = new BitWriter(s);
			int dcY = 0, dcCb = 0, dcCr = 0;
			double[] by = new double[64], bcb = new double[64], bcr = new double[64];
			for (int y0 = 0; y0 < height; y0 += 8)
			{
				for (int x0 = 0; x0 < width; x0 += 8)
				{
					for (int i = 0; i < 64; i++)
					{
						int x = Math.Min(x0 + (i & 7), width - 1);
						int yTop = Math.Min(y0 + (i >> 3), height - 1);
						Color32 c = tex.GetPixel(x, height - 1 - yTop);
						by[i] = 0.299 * c.r + 0.587 * c.g + 0.114 * c.b - 128;
						bcb[i] = -0.168736 * c.r - 0.331264 * c.g + 0.5 * c.b;
						bcr[i] = 0.5 * c.r - 0.418688 * c.g - 0.081312 * c.b;
					}
					encodeBlock(w, by, ql, ref dcY, dcl, acl);
					encodeBlock(w, bcb, qc, ref dcCb, dcc, acc);
					encodeBlock(w, bcr, qc, ref dcCr, dcc, acc);
				}
			}
			w.flush();
			marker(s, 0xD9, null);
			return s.ToArray();
		}

		private static void addTable(List<byte> dht, int id, byte[] bits, byte[] vals)
		{
			dht.Add((byte)id);
			dht.AddRange(bits);
			dht.AddRange(vals);
		}

		// ---- decoding (baseline, Huffman, 8-bit, 1 or 3 components, any sampling, restart markers) ----

		private sealed class Huffman
		{
			public readonly Dictionary<int, byte>[] byLength = new Dictionary<int, byte>[17];

			public Huffman(byte[] bits, byte[] vals)
			{
				int code = 0, k = 0;
				for (int len = 1; len <= 16; len++)
				{
					byLength[len] = new Dictionary<int, byte>();
					for (int i = 0; i < bits[len - 1]; i++) byLength[len][code++] = vals[k++];
					code <<= 1;
				}
			}
		}

		private sealed class Component
		{
			public int id, h, v, tq, td, ta, pred;
			public int blocksW, blocksH;
			public int[] data;
		}

		private sealed class BitReader
		{
			private readonly byte[] m_D;
			public int pos;
			private int m_Buffer;
			private int m_Count;

			public BitReader(byte[] d, int start) { m_D = d; pos = start; }

			public int bit()
			{
				if (m_Count == 0)
				{
					if (pos >= m_D.Length) return 0;
					int b = m_D[pos++];
					if (b == 0xFF)
					{
						int next = pos < m_D.Length ? m_D[pos] : 0;
						if (next == 0) pos++;
						else if (next >= 0xD0 && next <= 0xD7) return 0;
					}
					m_Buffer = b;
					m_Count = 8;
				}
				m_Count--;
				return (m_Buffer >> m_Count) & 1;
			}

			public int bits(int n)
			{
				int v = 0;
				for (int i = 0; i < n; i++) v = (v << 1) | bit();
				return v;
			}

			public void reset()
			{
				m_Count = 0;
				while (pos + 1 < m_D.Length && !(m_D[pos] == 0xFF && m_D[pos + 1] >= 0xD0 && m_D[pos + 1] <= 0xD7)) pos++;
				if (pos + 1 < m_D.Length) pos += 2;
			}

			public int decode(Huffman h)
			{
				int code = 0;
				for (int len = 1; len <= 16; len++)
				{
					code = (code << 1) | bit();
					byte v;
					if (h.byLength[len].TryGetValue(code, out v)) return v;
				}
				throw new InvalidDataException("bad Huffman code");
			}
		}

		private static int extend(int v, int size)
		{
			return size == 0 ? 0 : (v < (1 << (size - 1)) ? v - (1 << size) + 1 : v);
		}

		/// <summary>Decodes a baseline JPEG into bottom-up pixels; false for data it does not read (progressive, arithmetic, 12-bit).</summary>
		public static bool decode(byte[] d, out int width, out int height, out Color[] pixels)
		{
			width = height = 0;
			pixels = null;
			if (d == null || d.Length < 4 || d[0] != 0xFF || d[1] != 0xD8) return false;
			try
			{
				int[][] q = new int[4][];
				Huffman[] dcT = new Huffman[4], acT = new Huffman[4];
				List<Component> comps = new List<Component>();
				int restart = 0, pos = 2, hmax = 1, vmax = 1;
				while (pos + 4 <= d.Length)
				{
					if (d[pos] != 0xFF)
					{
						pos++;
						continue;
					}
					int m = d[pos + 1];
					if (m == 0xD8 || m == 0x01 || (m >= 0xD0 && m <= 0xD7) || m == 0xFF)
					{
						pos += m == 0xFF ? 1 : 2;
						continue;
					}
					if (m == 0xD9) break;
					int len = (d[pos + 2] << 8) | d[pos + 3];
					int p = pos + 4, end = pos + 2 + len;
					if (m == 0xDB)
					{
						while (p < end)
						{
							int pq = d[p] >> 4, tq = d[p] & 15;
							p++;
							if (pq != 0) return false;
							q[tq] = new int[64];
							for (int i = 0; i < 64; i++) q[tq][ZigZag[i]] = d[p++];
						}
					}
					else if (m == 0xC4)
					{
						while (p < end)
						{
							int tc = d[p] >> 4, th = d[p] & 15;
							p++;
							byte[] bits = new byte[16];
							Array.Copy(d, p, bits, 0, 16);
							p += 16;
							int n = 0;
							foreach (byte b in bits) n += b;
							byte[] vals = new byte[n];
							Array.Copy(d, p, vals, 0, n);
							p += n;
							if (tc == 0) dcT[th] = new Huffman(bits, vals);
							else acT[th] = new Huffman(bits, vals);
						}
					}
					else if (m == 0xDD)
					{
						restart = (d[p] << 8) | d[p + 1];
					}
					else if (m == 0xC0 || m == 0xC1)
					{
						if (d[p] != 8) return false;
						height = (d[p + 1] << 8) | d[p + 2];
						width = (d[p + 3] << 8) | d[p + 4];
						int nc = d[p + 5];
						for (int i = 0; i < nc; i++)
						{
							Component c = new Component { id = d[p + 6 + i * 3], h = d[p + 7 + i * 3] >> 4, v = d[p + 7 + i * 3] & 15, tq = d[p + 8 + i * 3] };
							hmax = Math.Max(hmax, c.h);
							vmax = Math.Max(vmax, c.v);
							comps.Add(c);
						}
					}
					else if (m >= 0xC2 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC)
					{
						return false;
					}
					else if (m == 0xDA)
					{
						int ns = d[p];
						for (int i = 0; i < ns; i++)
						{
							int cid = d[p + 1 + i * 2];
							Component c = comps.Find(x => x.id == cid);
							c.td = d[p + 2 + i * 2] >> 4;
							c.ta = d[p + 2 + i * 2] & 15;
						}
						int mcuW = 8 * hmax, mcuH = 8 * vmax;
						int mcusX = (width + mcuW - 1) / mcuW, mcusY = (height + mcuH - 1) / mcuH;
						foreach (Component c in comps)
						{
							c.blocksW = mcusX * c.h;
							c.blocksH = mcusY * c.v;
							c.data = new int[c.blocksW * 8 * c.blocksH * 8];
							c.pred = 0;
						}
						BitReader r = new BitReader(d, end);
						int mcu = 0;
						for (int my = 0; my < mcusY; my++)
						{
							for (int mx = 0; mx < mcusX; mx++)
							{
								if (restart > 0 && mcu > 0 && mcu % restart == 0)
								{
									r.reset();
									foreach (Component c in comps) c.pred = 0;
								}
								foreach (Component c in comps)
								{
									for (int by = 0; by < c.v; by++)
										for (int bx = 0; bx < c.h; bx++) decodeBlock(r, c, q[c.tq], dcT[c.td], acT[c.ta], mx * c.h + bx, my * c.v + by);
								}
								mcu++;
							}
						}
						pixels = new Color[width * height];
						for (int y = 0; y < height; y++)
						{
							for (int x = 0; x < width; x++)
							{
								float yy = sample(comps[0], x, y, hmax, vmax);
								Color32 col;
								if (comps.Count >= 3)
								{
									float cb = sample(comps[1], x, y, hmax, vmax) - 128f, cr = sample(comps[2], x, y, hmax, vmax) - 128f;
									col = new Color32(clampByte(yy + 1.402f * cr), clampByte(yy - 0.344136f * cb - 0.714136f * cr), clampByte(yy + 1.772f * cb), 255);
								}
								else
								{
									byte g = clampByte(yy);
									col = new Color32(g, g, g, 255);
								}
								pixels[(height - 1 - y) * width + x] = col;
							}
						}
						return true;
					}
					pos = end;
				}
				return false;
			}
			catch (Exception e) when (e is InvalidDataException || e is IndexOutOfRangeException || e is NullReferenceException || e is ArgumentException)
			{
				return false;
			}
		}

		private static byte clampByte(float v)
		{
			return (byte)Mathf.Clamp(Mathf.RoundToInt(v), 0, 255);
		}

		private static float sample(Component c, int x, int y, int hmax, int vmax)
		{
			int sx = x * c.h / hmax, sy = y * c.v / vmax;
			return c.data[sy * c.blocksW * 8 + sx];
		}

		private static void decodeBlock(BitReader r, Component c, int[] q, Huffman dc, Huffman ac, int bx, int by)
		{
			int[] z = new int[64];
			int t = r.decode(dc);
			c.pred += extend(r.bits(t), t);
			z[0] = c.pred * q[0];
			for (int k = 1; k < 64;)
			{
				int rs = r.decode(ac);
				int run = rs >> 4, size = rs & 15;
				if (size == 0)
				{
					if (run == 15)
					{
						k += 16;
						continue;
					}
					break;
				}
				k += run;
				if (k > 63) break;
				z[ZigZag[k]] = extend(r.bits(size), size) * q[ZigZag[k]];
				k++;
			}
			for (int y = 0; y < 8; y++)
			{
				for (int x = 0; x < 8; x++)
				{
					double sum = 0;
					for (int v = 0; v < 8; v++)
					{
						for (int u = 0; u < 8; u++)
						{
							double cu = u == 0 ? Math.Sqrt(0.5) : 1.0, cv = v == 0 ? Math.Sqrt(0.5) : 1.0;
							sum += cu * cv * z[v * 8 + u] * cosTable[x, u] * cosTable[y, v];
						}
					}
					int value = (int)Math.Round(sum / 4 + 128);
					c.data[(by * 8 + y) * c.blocksW * 8 + bx * 8 + x] = Math.Max(0, Math.Min(255, value));
				}
			}
		}
	}
}
