// A stand-in for the Unity engine: what the engine feeds a game each frame. The clock, the mouse,
// the typed keys and the screen size are plain values that the host (or a test) sets.
namespace UnityEngine
{
	public static class Time
	{
		/// <summary>
		/// Seconds since the start.
		/// </summary>
		public static float time { get; set; }
	}

	public static class Screen
	{
		public static int width { get; set; } = 800;

		public static int height { get; set; } = 600;
	}

	public static class Input
	{
		private static bool[] s_bMouseButtonUp = new bool[3];

		/// <summary>
		/// In pixels from the bottom left of the screen.
		/// </summary>
		public static Vector3 mousePosition { get; set; }

		/// <summary>
		/// The characters typed this frame; a backspace is '\b' and Enter is '\n' or '\r'.
		/// </summary>
		public static string inputString { get; set; } = string.Empty;

		/// <summary>
		/// True in the frame in which the button was released.
		/// </summary>
		public static bool GetMouseButtonUp(int button)
		{
			return s_bMouseButtonUp[button];
		}

		public static void SetMouseButtonUp(int button, bool bUp)
		{
			s_bMouseButtonUp[button] = bUp;
		}
	}
}
