// Stand-in for the Unity engine (not Unity's code): cameras, textures, meshes, sprites and sounds.
// Nothing is drawn and nothing is heard: textures hold pixels, sounds keep only whether they play.
using System.Collections.Generic;
using System.IO;
using BigGustave;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public RenderTexture targetTexture;

		/// <summary>The scene's first enabled camera.</summary>
		public static Camera main
		{
			get
			{
				foreach (Camera cam in FindObjectsOfType<Camera>())
				{
					if (cam.enabled)
						return cam;
				}
				return null;
			}
		}

		/// <summary>Draws nothing.</summary>
		public void Render()
		{
		}
	}

	public enum TextureFormat
	{
		RGB24,
	}

	public class Texture : Object
	{
		internal Color[] pixels;
		public int width;
		public int height;

		internal Texture(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}
	}

	public class RenderTexture : Texture
	{
		/// <summary>The blank screen that ReadPixels reads when no render texture is active.</summary>
		static readonly RenderTexture screen = new RenderTexture(1280, 720, 0);

		public static RenderTexture active;

		public RenderTexture(int width, int height, int depth) : base(width, height)
		{
		}

		internal static RenderTexture source
		{
			get { return ReferenceEquals(active, null) ? screen : active; }
		}
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) : base(width, height)
		{
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : base(width, height)
		{
		}

		/// <summary>Copies pixels from the active render texture (or the screen) into this texture at (destX, destY).</summary>
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps = true)
		{
			RenderTexture from = RenderTexture.source;
			for (int y = 0; y < (int)source.height; y++)
			{
				for (int x = 0; x < (int)source.width; x++)
				{
					int sx = (int)source.x + x, sy = (int)source.y + y, dx = destX + x, dy = destY + y;
					if (sx < from.width && sy < from.height && dx < width && dy < height)
						pixels[dy * width + dx] = from.pixels[sy * from.width + sx];
				}
			}
		}

		public void Apply()
		{
		}

		public byte[] EncodeToPNG()
		{
			PngBuilder png = PngBuilder.Create(width, height, true);
			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width; x++)
				{
					Color c = pixels[y * width + x];
					png.SetPixel(new Pixel(Byte(c.r), Byte(c.g), Byte(c.b), Byte(c.a), false), x, height - 1 - y);
				}
			}
			MemoryStream stream = new MemoryStream();
			png.Save(stream);
			return stream.ToArray();
		}

		internal static Texture2D Load(string file)
		{
			Png png = Png.Open(File.ReadAllBytes(file));
			Texture2D t = new Texture2D(png.Width, png.Height);
			for (int y = 0; y < png.Height; y++)
			{
				for (int x = 0; x < png.Width; x++)
				{
					Pixel p = png.GetPixel(x, png.Height - 1 - y);
					t.pixels[y * t.width + x] = new Color(p.R / 255f, p.G / 255f, p.B / 255f, p.A / 255f);
				}
			}
			return t;
		}

		static byte Byte(float f)
		{
			return (byte)System.Math.Clamp((int)System.Math.Round(f * 255), 0, 255);
		}
	}

	public class Sprite : Object
	{
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public int[] triangles = new int[0];
		public Vector2[] uv = new Vector2[0];
		public Vector3[] normals = new Vector3[0];

		/// <summary>Each vertex normal is the normalized sum of the normals of the triangles that use it.</summary>
		public void RecalculateNormals()
		{
			normals = new Vector3[vertices.Length];
			for (int i = 0; i + 2 < triangles.Length; i += 3)
			{
				Vector3 a = vertices[triangles[i]], b = vertices[triangles[i + 1]], c = vertices[triangles[i + 2]];
				Vector3 u = b - a, v = c - a;
				Vector3 n = new Vector3(u.y * v.z - u.z * v.y, u.z * v.x - u.x * v.z, u.x * v.y - u.y * v.x);
				for (int k = 0; k < 3; k++)
					normals[triangles[i + k]] += n;
			}
			for (int i = 0; i < normals.Length; i++)
				normals[i].Normalize();
		}
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class AudioSource : Behaviour
	{
		bool playing;

		public bool isPlaying
		{
			get { return playing; }
		}

		public void Play()
		{
			playing = true;
		}

		public void Stop()
		{
			playing = false;
		}
	}
}
