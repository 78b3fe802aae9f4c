// Stand-in for the Unity engine's immediate-mode GUI (UnityEngine.dll): nothing is drawn; GUI records
// what each frame's OnGUI calls drew, and a button returns true when a click on its text was queued.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		static readonly List<string> clicks = new List<string>();

		// What this frame's OnGUI calls drew so far, in order: "label:<text>", "button:<text>", ...
		public static readonly List<string> drawn = new List<string>();

		public static bool changed;

		public static GUISkin skin = new GUISkin();

		// Queues a click on the button with this text, taken by the next frame that draws it.
		public static void Click(string buttonText)
		{
			clicks.Add(buttonText);
		}

		internal static void Reset()
		{
			clicks.Clear();
			drawn.Clear();
		}

		public static void Label(Rect position, string text)
		{
			drawn.Add("label:" + text);
		}

		public static bool Button(Rect position, string text)
		{
			drawn.Add("button:" + text);
			return clicks.Remove(text);
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			if (image == null)
				Debug.Log("null texture passed to GUI.DrawTexture");
			drawn.Add("texture:" + (image == null ? "null" : image.name));
		}

		public static string TextField(Rect position, string text)
		{
			drawn.Add("textfield:" + text);
			return text;
		}

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			drawn.Add("slider:" + value.ToString(System.Globalization.CultureInfo.InvariantCulture));
			return value;
		}
	}

	public class GUISkin : Object
	{
		readonly Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>();

		public GUIStyle GetStyle(string styleName)
		{
			GUIStyle style;
			if (!styles.TryGetValue(styleName, out style))
				styles[styleName] = style = new GUIStyle();
			return style;
		}
	}

	public class GUIStyle
	{
		public TextAnchor alignment;
	}

	public enum TextAnchor
	{
		UpperLeft,
		UpperCenter
	}

	public enum EventType
	{
		MouseDown,
		Repaint
	}

	// OnGUI runs once a frame, as the repaint pass.
	public class Event
	{
		public EventType type = EventType.Repaint;

		public static Event current = new Event();
	}
}
