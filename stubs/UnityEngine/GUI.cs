// Stand-in for the Unity engine: immediate-mode GUI. Nothing is drawn: each label and button of a frame is
// recorded for the `screen` command, and a button answers true in the frame the finger goes down inside it.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public int fontSize;
		public string name = string.Empty;
	}

	public class GUISkin : Object
	{
		public GUIStyle button = new GUIStyle { name = "button" };
		public GUIStyle label = new GUIStyle { name = "label" };
		public GUIStyle[] customStyles = new GUIStyle[0];
	}

	public static class GUI
	{
		static readonly GUISkin defaultSkin = new GUISkin();
		static GUISkin currentSkin = defaultSkin;

		// What the last frame showed, in draw order.
		internal static List<string> drawn = new List<string>();

		public static GUISkin skin { get { return currentSkin; } set { currentSkin = value ?? defaultSkin; } }

		public static int depth { get; set; }

		public static void Label(Rect position, string text) { Draw("label", position, Quote(text), skin.label); }
		public static void Label(Rect position, string text, GUIStyle style) { Draw("label", position, Quote(text), style); }
		public static void Label(Rect position, string text, string style) { Draw("label", position, Quote(text), Find(style)); }
		public static void Label(Rect position, Texture image) { Draw("label", position, Image(image), skin.label); }

		public static bool Button(Rect position, string text) { return Draw("button", position, Quote(text), skin.button); }
		public static bool Button(Rect position, string text, string style) { return Draw("button", position, Quote(text), Find(style)); }
		public static bool Button(Rect position, Texture image) { return Draw("button", position, Image(image), skin.button); }

		// A style the skin lacks is still named, as the editor would show it.
		static GUIStyle Find(string style)
		{
			GUIStyle found = System.Array.Find(skin.customStyles, s => s.name == style);
			return found ?? new GUIStyle { name = style };
		}

		static string Quote(string text) { return "\"" + Engine.OneLine(text) + "\""; }

		static string Image(Texture image) { return "<" + (image == null ? "none" : image.name) + ">"; }

		static bool Draw(string kind, Rect r, string content, GUIStyle style)
		{
			string line = kind + " " + Engine.Number(r.x) + "," + Engine.Number(r.y) + "," + Engine.Number(r.width) + "," + Engine.Number(r.height) + " " + content;
			if (style.name != string.Empty) line += " style=" + style.name;
			if (style.normal.background != null) line += " bg=" + Image(style.normal.background);
			drawn.Add(line);
			Vector2 finger = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			return kind == "button" && Input.GetMouseButtonDown(0) && r.Contains(finger);
		}
	}
}
