// Stand-in for Unity's immediate-mode GUI (not Unity): nothing is rendered; each call is recorded as
// a screen line, groups, scroll views and windows offset and clip what they hold, a click goes to
// the first Button that holds it, typed text to the TextField under it and a scroll to the scroll view
// under it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[Serializable]
	public class GUIStyleState
	{
		public Color textColor;
	}

	[Serializable]
	public class GUIStyle
	{
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();

		public static GUIStyle none { get { return new GUIStyle(); } }
	}

	public class GUISkin : Object
	{
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		public static GUISkin skin;
		public static Color color = Color.white;

		static readonly Stack<Rect> areas = new Stack<Rect>();
		static Rect area, clip;

		internal static void BeginFrame()
		{
			areas.Clear();
			area = new Rect(0, 0, 0, 0);
			clip = new Rect(-1e6f, -1e6f, 2e6f, 2e6f);
		}

		static Rect Absolute(Rect r) { return new Rect(r.x + area.x, r.y + area.y, r.width, r.height); }

		static void Record(string kind, string what, Rect r)
		{
			Rect a = Absolute(r);
			Engine.screen.Add(kind + " " + what + " " + a.x.ToString("0.#") + "," + a.y.ToString("0.#") + " " + a.width.ToString("0.#") + "x" + a.height.ToString("0.#"));
		}

		static string Quote(string text) { return "\"" + (text ?? "").Replace("\r\n", "\\n").Replace("\n", "\\n") + "\""; }

		static bool Holds(Rect r, Vector2? point) { return point.HasValue && Absolute(r).Contains(point.Value) && clip.Contains(point.Value); }

		// True once, for the first control that holds the point: the input is used up.
		static bool Take(Rect r, ref Vector2? point)
		{
			if (!Holds(r, point)) return false;
			point = null;
			return true;
		}

		public static void Label(Rect position, string text) { Record("Label", Quote(text), position); }
		/// <summary>
		/// The style is dropped here, so its font size and colour change nothing; Unity draws the
		/// label with it.
		/// </summary>
		public static void Label(Rect position, string text, GUIStyle style) { Label(position, text); }

		public static void DrawTexture(Rect position, Texture image) { Record("Texture", image ? image.name : "null", position); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) { DrawTexture(position, image); }

		/// <summary>
		/// Returns true in the frame of a click inside it and uses up the click; Unity's Button
		/// returns true when the mouse is released over it.
		/// </summary>
		public static bool Button(Rect position, string text)
		{
			Record("Button", Quote(text), position);
			return Take(position, ref Engine.click);
		}

		public static bool Button(Rect position, string text, GUIStyle style) { return Button(position, text); }

		public static string TextField(Rect position, string text) { return TextField(position, text, int.MaxValue); }

		public static string TextField(Rect position, string text, int maxLength)
		{
			if (Take(position, ref Engine.typedAt)) text = Engine.typed;
			if (text != null && text.Length > maxLength) text = text.Substring(0, maxLength);
			Record("TextField", Quote(text), position);
			return text;
		}

		public static void BeginGroup(Rect position) { Enter(Absolute(position)); }
		public static void EndGroup() { Leave(); }

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			Rect a = Absolute(position);
			if (Take(position, ref Engine.scrollAt))
				scrollPosition.y = Math.Max(0, Math.Min(scrollPosition.y + Engine.scrolled, viewRect.height - position.height));
			Enter(a);
			area = new Rect(a.x - scrollPosition.x, a.y - scrollPosition.y, a.width, a.height);
			return scrollPosition;
		}

		public static void EndScrollView() { Leave(); }

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			Record("Window", Quote(text), clientRect);
			BeginGroup(clientRect);
			// The window function runs at once, inside the caller's OnGUI; Unity calls it later,
			// in a separate window pass drawn above other controls.
			func(id);
			EndGroup();
			return clientRect;
		}

		static void Enter(Rect a)
		{
			areas.Push(area);
			areas.Push(clip);
			float x = Math.Max(clip.x, a.x), y = Math.Max(clip.y, a.y);
			clip = new Rect(x, y, Math.Max(0, Math.Min(clip.x + clip.width, a.x + a.width) - x), Math.Max(0, Math.Min(clip.y + clip.height, a.y + a.height) - y));
			area = a;
		}

		static void Leave()
		{
			clip = areas.Pop();
			area = areas.Pop();
		}
	}
}
