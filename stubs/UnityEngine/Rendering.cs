// A stand-in for the Unity engine: textures, meshes, the one drawing call and the immediate-mode
// GUI's matrix. Nothing is drawn; the types only hold what the game gives them.
namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		/// <summary>
		/// The stand-in keeps no pixels, so the size is not kept either.
		/// </summary>
		public Texture2D(int width, int height)
		{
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

		/// <summary>
		/// Nothing is rendered, so no normals are needed.
		/// </summary>
		public void RecalculateNormals()
		{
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

	/// <summary>
	/// Only the part of the engine's matrix that moves points on the screen's plane, in pixels
	/// from the top left: x' = m00 x + m01 y + m03 and y' = m10 x + m11 y + m13.
	/// </summary>
	public struct Matrix4x4
	{
		internal float m00, m01, m03, m10, m11, m13;
	}

	public static class GUI
	{
		/// <summary>
		/// What the immediate-mode GUI draws through; it starts as the identity.
		/// </summary>
		public static Matrix4x4 matrix { get; set; } = new Matrix4x4 { m00 = 1f, m11 = 1f };
	}

	public static class GUIUtility
	{
		/// <summary>
		/// Turns what GUI.matrix does by angle degrees, clockwise on the screen, about the pivot.
		/// </summary>
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			float c = Mathf.Cos(angle * (float)System.Math.PI / 180f), s = Mathf.Sin(angle * (float)System.Math.PI / 180f);
			Matrix4x4 m = GUI.matrix;
			Matrix4x4 turned;
			turned.m00 = c * m.m00 - s * m.m10;
			turned.m01 = c * m.m01 - s * m.m11;
			turned.m03 = c * (m.m03 - pivotPoint.x) - s * (m.m13 - pivotPoint.y) + pivotPoint.x;
			turned.m10 = s * m.m00 + c * m.m10;
			turned.m11 = s * m.m01 + c * m.m11;
			turned.m13 = s * (m.m03 - pivotPoint.x) + c * (m.m13 - pivotPoint.y) + pivotPoint.y;
			GUI.matrix = turned;
		}
	}

	public static class Graphics
	{
		/// <summary>
		/// Not an engine member: the stand-in shows nothing, so a host that wants to know what the
		/// screen would show is told of each drawing call here, with the turn of GUI.matrix in
		/// degrees and the point it turns about (the origin when it does not turn).
		/// </summary>
		public static System.Action<Rect, Texture, Rect, Color, float, Vector2> onDrawTexture;

		/// <summary>
		/// The engine would draw the source part of the texture into the screen rect, in pixels
		/// from the top left, tinted by the colour, through GUI.matrix. The stand-in draws nothing.
		/// </summary>
		public static void DrawTexture(Rect screenRect, Texture texture, Rect sourceRect, int leftBorder, int rightBorder, int topBorder, int bottomBorder, Color color)
		{
			if (onDrawTexture != null)
			{
				Matrix4x4 m = GUI.matrix;
				// The pivot is the point that the matrix leaves where it is.
				float fDet = (1f - m.m00) * (1f - m.m11) - m.m01 * m.m10;
				Vector2 pivot = (fDet == 0f) ? new Vector2(0f, 0f) : new Vector2(((1f - m.m11) * m.m03 + m.m01 * m.m13) / fDet, (m.m10 * m.m03 + (1f - m.m00) * m.m13) / fDet);
				onDrawTexture(screenRect, texture, sourceRect, color, Mathf.Atan2(m.m10, m.m00) * 180f / (float)System.Math.PI, pivot);
			}
		}
	}
}
