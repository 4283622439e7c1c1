// Stand-in for the Unity engine's plain types (not Unity's code): vectors, rects, colours,
// textures that read and write real PNG files (through BigGustave), text assets and silent audio.
using System.Globalization;
using BigGustave;

namespace UnityEngine
{
	public record struct Vector2(float x, float y)
	{
		public static readonly Vector2 zero = new Vector2(0, 0);

		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y);
		}
	}

	public record struct Rect(float x, float y, float width, float height)
	{
		public bool Contains(Vector2 punto)
		{
			return punto.x >= x && punto.x < x + width && punto.y >= y && punto.y < y + height;
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:0.#}, {1:0.#}, {2:0.#}, {3:0.#})", x, y, width, height);
		}
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32(byte r, byte g, byte b, byte a)
		{
			this.r = r; this.g = g; this.b = b; this.a = a;
		}
	}

	public enum TextureFormat { ARGB32 }

	public class Texture2D : Object
	{
		public int width, height;
		// Filas desde abajo, como en Unity.
		Color32[] pixeles;

		/// <summary>
		/// The format and mipmap arguments are ignored in this stub, which keeps plain Color32
		/// pixels only.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat formato, bool mipmaps)
		{
			this.width = width;
			this.height = height;
			pixeles = new Color32[width * height];
		}

		public Color32[] GetPixels32() { return (Color32[]) pixeles.Clone(); }
		public void SetPixels32(Color32[] colores) { pixeles = (Color32[]) colores.Clone(); }
		/// <summary>
		/// Does nothing in this stub, where Unity uploads the changed pixels to the GPU.
		/// </summary>
		public void Apply() { }

		public bool LoadImage(byte[] datos)
		{
			Png png = Png.Open(datos);
			width = png.Width;
			height = png.Height;
			pixeles = new Color32[width * height];
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++)
				{
					Pixel p = png.GetPixel(x, y);
					pixeles[(height - 1 - y) * width + x] = new Color32(p.R, p.G, p.B, p.A);
				}
			return true;
		}

		public byte[] EncodeToPNG()
		{
			PngBuilder png = PngBuilder.Create(width, height, true);
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++)
				{
					Color32 c = pixeles[(height - 1 - y) * width + x];
					png.SetPixel(new Pixel(c.r, c.g, c.b, c.a, false), x, y);
				}
			return png.Save();
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class AudioClip : Object
	{
	}

	// No hay sonido aquí: una fuente solo guarda si está silenciada.
	public class AudioSource
	{
		public bool mute;

		public void PlayOneShot(AudioClip clip) { }
	}

	public struct Touch
	{
		public Vector2 position;
	}
}
