// Stand-in for Unity's Input and Screen: the host sets each frame's touches, mouse button and keys.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { Escape }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		/// <summary>
		/// Set by the host before a frame; touches and keys last that one frame.
		/// </summary>
		public static List<Touch> touches = new List<Touch>();
		public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static bool mouseHeld;
		private static bool wasHeld;

		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return mouseHeld && !wasHeld; }
		public static bool GetMouseButton(int button) { return mouseHeld; }
		public static bool GetMouseButtonUp(int button) { return !mouseHeld && wasHeld; }

		internal static void EndFrame()
		{
			wasHeld = mouseHeld;
			touches.Clear();
			keysDown.Clear();
		}
	}

	public static class Screen
	{
		public static int width = 1080, height = 1920;
	}
}
