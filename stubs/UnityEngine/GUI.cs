// Stand-in for UnityEngine's immediate-mode GUI (not Unity's code): each draw is recorded as a line of
// the frame with its rect, its text or texture, GUI.color's alpha and the style's text colour.
// A button is pressed when the frame's click lies inside its rect (GUI points, origin top left).
using System.Globalization;

namespace UnityEngine
{
	public static class GUI
	{
		public static int depth;
		public static Color color = Color.white;

		public static void Label(Rect position, string text) { Draw("label", position, "\"" + text + "\"", null); }
		public static void Label(Rect position, string text, GUIStyle style) { Draw("label", position, "\"" + text + "\"", style); }
		public static bool Button(Rect position, string text) { return Button(position, text, null); }

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Draw("button", position, "\"" + text + "\"", style);
			Rect? click = Player.click;
			return click.HasValue && click.Value.x >= position.x && click.Value.x < position.x + position.width
				&& click.Value.y >= position.y && click.Value.y < position.y + position.height;
		}

		public static void DrawTexture(Rect position, Texture2D image, ScaleMode scaleMode) { Draw("texture", position, image.name, null); }

		static void Draw(string kind, Rect position, string content, GUIStyle style)
		{
			Player.frame.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} alpha {3:F2}{4}",
				kind, position, content, color.a, style == null ? "" : " text " + style.normal.textColor));
		}
	}

	public class GUIStyleState
	{
		public Color textColor = new Color(0, 0, 0, 1);
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public bool wordWrap;
		public TextClipping clipping;
		public TextAnchor alignment;
		public Font font;
	}
}
