// A stand-in for the Unity engine: textures, meshes and the one drawing call. Nothing is drawn;
// the types only hold what the game gives them.
namespace UnityEngine
{
	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Material : Object
	{
	}

	public class Mesh : Object
	{
		public Vector3[] vertices { get; set; }

		public Color[] colors { get; set; }

		public int[] triangles { get; set; }

		public Vector2[] uv { get; set; }

		public Vector3[] normals { get; private set; }

		/// <summary>
		/// Each vertex gets the normalised sum of the face normals of the triangles that use it.
		/// </summary>
		public void RecalculateNormals()
		{
			Vector3[] sums = new Vector3[this.vertices.Length];
			for (int i = 0; i + 2 < this.triangles.Length; i += 3)
			{
				Vector3 a = this.vertices[this.triangles[i]];
				Vector3 b = this.vertices[this.triangles[i + 1]];
				Vector3 c = this.vertices[this.triangles[i + 2]];
				float ux = b.x - a.x, uy = b.y - a.y, uz = b.z - a.z;
				float vx = c.x - a.x, vy = c.y - a.y, vz = c.z - a.z;
				Vector3 face = new Vector3(uy * vz - uz * vy, uz * vx - ux * vz, ux * vy - uy * vx);
				for (int k = 0; k < 3; k++)
				{
					int v = this.triangles[i + k];
					sums[v] = new Vector3(sums[v].x + face.x, sums[v].y + face.y, sums[v].z + face.z);
				}
			}
			for (int v = 0; v < sums.Length; v++)
			{
				float length = Mathf.Sqrt(sums[v].x * sums[v].x + sums[v].y * sums[v].y + sums[v].z * sums[v].z);
				if (length > 0f)
				{
					sums[v] = new Vector3(sums[v].x / length, sums[v].y / length, sums[v].z / length);
				}
			}
			this.normals = sums;
		}
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh { get; set; }

		public Mesh mesh
		{
			get { return this.sharedMesh; }
			set { this.sharedMesh = value; }
		}
	}

	public static class Graphics
	{
		/// <summary>
		/// Not an engine member: the stand-in shows nothing, so a host that wants to know what the
		/// screen would show is told of each drawing call here.
		/// </summary>
		public static System.Action<Rect, Texture, Rect, Color> onDrawTexture;

		/// <summary>
		/// The engine would draw the source part of the texture into the screen rect, in pixels
		/// from the top left, tinted by the colour. The stand-in draws nothing.
		/// </summary>
		public static void DrawTexture(Rect screenRect, Texture texture, Rect sourceRect, int leftBorder, int rightBorder, int topBorder, int bottomBorder, Color color)
		{
			if (onDrawTexture != null)
			{
				onDrawTexture(screenRect, texture, sourceRect, color);
			}
		}
	}
}
