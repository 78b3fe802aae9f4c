// Stand-in for the Unity engine (UnityEngine.dll): resources, textures, meshes, materials and renderers.
// Textures keep their pixels (row 0 at the bottom, as in Unity) and encode and decode real PNGs through
// the BigGustave package; meshes keep vertices, triangles and sub-meshes; materials and renderers hold
// what the scripts set. There is no renderer: the screen that ReadPixels reads is blank.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BigGustave;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly string[] textExtensions = { ".txt", ".xml", ".bytes", ".json", ".csv" };

		// The folder the build copies the game's Resources folder to.
		public static string folder { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		// A TextAsset for text files, a Texture2D for PNGs; null when there is no such resource or type.
		public static Object Load(string path, Type systemTypeInstance)
		{
			string full = Path.Combine(folder, path);
			string dir = Path.GetDirectoryName(full);
			if (!Directory.Exists(dir))
				return null;
			string file = Directory.GetFiles(dir, Path.GetFileName(full) + ".*").OrderBy(f => f).FirstOrDefault();
			if (file == null)
				return null;
			Object asset = null;
			string ext = Path.GetExtension(file).ToLowerInvariant();
			if (textExtensions.Contains(ext))
				asset = new TextAsset(File.ReadAllText(file));
			else if (ext == ".png")
			{
				Texture2D tex = new Texture2D(2, 2);
				if (tex.LoadImage(File.ReadAllBytes(file)))
					asset = tex;
			}
			if (asset == null || !systemTypeInstance.IsInstanceOfType(asset))
				return null;
			asset.name = Path.GetFileNameWithoutExtension(file);
			return asset;
		}

		public static void UnloadUnusedAssets()
		{
		}
	}

	public class TextAsset : Object
	{
		readonly string content;

		public TextAsset(string text)
		{
			content = text;
		}

		public string text { get { return content; } }
	}

	public enum TextureFormat
	{
		ARGB32 = 5
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		Color[] pixels;

		public int width { get; private set; }

		public int height { get; private set; }

		public Texture2D(int width, int height)
		{
			Resize(width, height);
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height)
		{
		}

		public bool Resize(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
			return true;
		}

		public Color[] GetPixels()
		{
			return (Color[])pixels.Clone();
		}

		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
		{
			Color[] block = new Color[blockWidth * blockHeight];
			for (int j = 0; j < blockHeight; j++)
				for (int i = 0; i < blockWidth; i++)
					block[j * blockWidth + i] = pixels[(y + j) * width + x + i];
			return block;
		}

		public void SetPixel(int x, int y, Color color)
		{
			if (x >= 0 && y >= 0 && x < width && y < height)
				pixels[y * width + x] = color;
		}

		// Copies a block of the screen; with no renderer the screen is blank (opaque black).
		public void ReadPixels(Rect source, int destX, int destY)
		{
			for (int j = 0; j < (int)source.height; j++)
				for (int i = 0; i < (int)source.width; i++)
					SetPixel(destX + i, destY + j, Color.black);
		}

		public void Apply()
		{
		}

		public byte[] EncodeToPNG()
		{
			PngBuilder png = PngBuilder.Create(width, height, true);
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++)
				{
					Color c = pixels[y * width + x];
					png.SetPixel(new Pixel(ToByte(c.r), ToByte(c.g), ToByte(c.b), ToByte(c.a), false), x, height - 1 - y);
				}
			using (MemoryStream stream = new MemoryStream())
			{
				png.Save(stream);
				return stream.ToArray();
			}
		}

		// Replaces the texture with a PNG's pixels; false, and unchanged, when the bytes are not a PNG.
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
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++)
				{
					Pixel p = png.GetPixel(x, height - 1 - y);
					pixels[y * width + x] = new Color(p.R / 255f, p.G / 255f, p.B / 255f, p.A / 255f);
				}
			return true;
		}

		static byte ToByte(float v)
		{
			return (byte)Math.Round(Math.Clamp(v, 0, 1) * 255);
		}
	}

	public class Cubemap : Texture
	{
		public Cubemap(int size, TextureFormat format, bool mipmap)
		{
		}
	}

	public class Mesh : Object
	{
		List<int[]> subMeshes = new List<int[]> { new int[0] };
		public Vector3[] vertices = new Vector3[0];

		public int subMeshCount
		{
			get { return subMeshes.Count; }
			set
			{
				while (subMeshes.Count < value)
					subMeshes.Add(new int[0]);
				if (subMeshes.Count > value)
					subMeshes.RemoveRange(value, subMeshes.Count - value);
			}
		}

		public int[] GetTriangles(int submesh)
		{
			return (int[])subMeshes[submesh].Clone();
		}

		public void SetTriangles(int[] triangles, int submesh)
		{
			subMeshes[submesh] = (int[])triangles.Clone();
		}

		// One sub-mesh holding every part's triangles, with the parts' vertices moved to where they stand.
		public void CombineMeshes(CombineInstance[] combine)
		{
			List<Vector3> verts = new List<Vector3>();
			List<int> tris = new List<int>();
			foreach (CombineInstance ci in combine)
			{
				if (ci.mesh == null)
					continue;
				int offset = verts.Count;
				verts.AddRange(ci.mesh.vertices.Select(v => ci.transform.MultiplyPoint(v)));
				for (int s = 0; s < ci.mesh.subMeshCount; s++)
					tris.AddRange(ci.mesh.GetTriangles(s).Select(t => t + offset));
			}
			vertices = verts.ToArray();
			subMeshes = new List<int[]> { tris.ToArray() };
		}

		public void Optimize()
		{
		}
	}

	public struct CombineInstance
	{
		public Mesh mesh;
		public Matrix4x4 transform;
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;

		// Unity hands out the filter's own mesh; here the one mesh is shared.
		public Mesh mesh
		{
			get
			{
				if (sharedMesh == null)
					sharedMesh = new Mesh();
				return sharedMesh;
			}
			set { sharedMesh = value; }
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] sharedMaterials = new Material[0];

		public Material[] materials
		{
			get { return (Material[])sharedMaterials.Clone(); }
			set { sharedMaterials = value; }
		}

		public Material sharedMaterial
		{
			get { return sharedMaterials.Length > 0 ? sharedMaterials[0] : null; }
			set { sharedMaterials = new Material[] { value }; }
		}

		public Material material
		{
			get { return sharedMaterial; }
			set { sharedMaterial = value; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

		// The same shader object for the same name, as Unity gives.
		public static Shader Find(string name)
		{
			Shader shader;
			if (!shaders.TryGetValue(name, out shader))
				shaders[name] = shader = new Shader { name = name };
			return shader;
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public Shader shader;

		public Material(Shader shader)
		{
			this.shader = shader;
		}

		public Texture GetTexture(string propertyName)
		{
			Texture t;
			return textures.TryGetValue(propertyName, out t) ? t : null;
		}

		public void SetTexture(string propertyName, Texture texture)
		{
			textures[propertyName] = texture;
		}

		// The scripts set no colours on materials: every colour property reads as unset.
		public Color GetColor(string propertyName)
		{
			return new Color(0, 0, 0, 0);
		}

	}
}
