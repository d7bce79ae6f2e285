// Stand-in for Unity's immediate-mode GUI (GUI, GUISkin, GUIStyle). Nothing is rendered: each call is
// recorded for the frame as a line (kind, rect as the script wrote it, text, style or texture name),
// and buttons answer the host's mouse through GUI.matrix.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public class GUIStyle
	{
		public string name;
		public int fontSize;

		public override string ToString() { return name; }
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle { name = "label" };
		public GUIStyle button = new GUIStyle { name = "button" };
	}

	public static class GUI
	{
		static readonly GUISkin standard = new GUISkin();
		static GUISkin current;

		/// <summary>What the GUI drew in the current frame, one line a call.</summary>
		public static readonly List<string> drawn = new List<string>();
		public static Matrix4x4 matrix = Matrix4x4.identity;

		/// <summary>A skin set to null falls back to the default skin.</summary>
		public static GUISkin skin { get => current ?? standard; set => current = value; }

		public static bool Button(Rect position, string text) { return Button(position, text, skin.button); }

		/// <summary>True in the frame of a click inside it; the first button hit takes the click.</summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Draw("Button", position, text, style?.name);
			if (!Inside(position, Player.click))
				return false;
			Player.click = null;
			return true;
		}

		/// <summary>True in each frame the mouse is pressed inside it.</summary>
		public static bool RepeatButton(Rect position, string text, GUIStyle style)
		{
			Draw("RepeatButton", position, text, style?.name);
			return Inside(position, Player.click) || Inside(position, Player.held);
		}

		public static void Label(Rect position, string text, GUIStyle style) { Draw("Label", position, text, style?.name); }
		public static void Box(Rect position, string text, GUIStyle style) { Draw("Box", position, text, style?.name); }
		public static void DrawTexture(Rect position, Texture image) { Draw("DrawTexture", position, null, image?.name); }

		static bool Inside(Rect r, Vector3? point)
		{
			if (point == null)
				return false;
			float x = (point.Value.x - matrix.position.x) / matrix.scale.x, y = (point.Value.y - matrix.position.y) / matrix.scale.y;
			return x >= r.x && x < r.x + r.width && y >= r.y && y < r.y + r.height;
		}

		static void Draw(string kind, Rect r, string text, string name)
		{
			string line = string.Format(CultureInfo.InvariantCulture, "{0} {1},{2} {3}x{4}", kind, r.x, r.y, r.width, r.height);
			if (!string.IsNullOrEmpty(text))
				line += " \"" + text.Replace("\n", "\\n") + "\"";
			if (name != null)
				line += " " + name;
			drawn.Add(line);
		}
	}
}
