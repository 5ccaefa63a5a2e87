// Stand-in for UnityEngine.Texture2D (Unity engine): a size, and the PNG/JPEG bytes it was loaded from; EncodeToPNG gives
// those bytes or a real blank PNG of its size (System.IO.Compression for the deflate); nothing is drawn.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public class Texture2D : UnityEngine.Texture
	{
		byte[] m_Encoded;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.ARGB32, true) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			m_Width = width;
			m_Height = height;
		}

		// Reads the size from a PNG or JPEG header and keeps the bytes; false (texture unchanged) for other data.
		public bool LoadImage(byte[] data)
		{
			int w, h;
			if (!ReadSize(data, out w, out h))
				return false;
			m_Width = w;
			m_Height = h;
			m_Encoded = (byte[])data.Clone();
			return true;
		}

		static bool ReadSize(byte[] d, out int w, out int h)
		{
			w = h = 0;
			if (d == null) return false;
			if (d.Length >= 24 && d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
			{
				w = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
				h = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
				return w > 0 && h > 0;
			}
			if (d.Length >= 4 && d[0] == 0xFF && d[1] == 0xD8)
			{
				for (int i = 2; i + 9 < d.Length; )
				{
					if (d[i] != 0xFF) return false;
					byte m = d[i + 1];
					if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC)
					{
						h = (d[i + 5] << 8) | d[i + 6];
						w = (d[i + 7] << 8) | d[i + 8];
						return w > 0 && h > 0;
					}
					i += 2 + ((d[i + 2] << 8) | d[i + 3]);
				}
			}
			return false;
		}

		public byte[] EncodeToPNG()
		{
			if (m_Encoded != null && m_Encoded[0] == 0x89)
				return (byte[])m_Encoded.Clone();
			// blank (transparent) RGBA rows, each led by filter byte 0
			var raw = new MemoryStream(new byte[m_Height * (m_Width * 4 + 1)]);
			var z = new MemoryStream();
			using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true))
				raw.WriteTo(zs);
			var png = new MemoryStream();
			png.Write(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10 }, 0, 8);
			var ihdr = new byte[13];
			Put(ihdr, 0, m_Width); Put(ihdr, 4, m_Height);
			ihdr[8] = 8; ihdr[9] = 6;
			Chunk(png, "IHDR", ihdr);
			Chunk(png, "IDAT", z.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void Put(byte[] b, int at, int v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }

		static void Chunk(Stream s, string type, byte[] data)
		{
			var head = new byte[8];
			Put(head, 0, data.Length);
			for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
			s.Write(head, 0, 8);
			s.Write(data, 0, data.Length);
			uint crc = 0xFFFFFFFF;
			for (int i = 4; i < 8 + data.Length; i++)
			{
				crc ^= i < 8 ? head[i] : data[i - 8];
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
			}
			var c = new byte[4];
			Put(c, 0, (int)(crc ^ 0xFFFFFFFF));
			s.Write(c, 0, 4);
		}
	}
}
