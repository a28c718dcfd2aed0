// Stand-in for Unity's Input and Screen: touches, buttons and keys set by the host for one frame; screen size set by the host.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32, Menu = 319 }

	public struct Touch
	{
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static Touch[] touchList = new Touch[0];
		internal static readonly HashSet<string> buttonsUp = new HashSet<string>();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static int touchCount { get { return touchList.Length; } }
		public static Touch GetTouch(int index) { return touchList[index]; }
		public static bool GetButtonUp(string buttonName) { return buttonsUp.Contains(buttonName); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

		internal static void Clear()
		{
			touchList = new Touch[0];
			buttonsUp.Clear();
			keysDown.Clear();
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Screen size and dpi are fixed values that the host sets here, whereas Unity reads them
		/// from the actual display.
		/// </summary>
		internal static int w = 1280, h = 720;
		internal static float d = 326;
		public static int width { get { return w; } }
		public static int height { get { return h; } }
		public static float dpi { get { return d; } }
	}
}
