// Stands in for the Unity engine's immediate-mode GUI: each call is recorded for the host, and a button
// takes the frame's tap when the tap falls in its rect.
namespace UnityEngine {
	public enum TextAnchor { MiddleLeft, MiddleCenter }

	public class GUIStyle {
		public Font font;
		public TextAnchor alignment;
	}

	public class GUISkin : Object {
		public GUIStyle label = new GUIStyle();
	}

	public static class GUI {
		static readonly GUISkin standard = new GUISkin();
		static GUISkin current = standard;
		internal static Vector2? tap;

		public static GUISkin skin { get { return current; } set { current = value ?? standard; } }

		public static void Label(Rect r, string text) { Engine.drawn.Add("Label " + r + " " + text); }
		public static void Box(Rect r, string text, GUIStyle style) { Engine.drawn.Add("Box " + r + " " + text); }
		public static void DrawTexture(Rect r, Texture image) { Engine.drawn.Add("Texture " + r + " " + image.name); }

		public static bool Button(Rect r, string text, GUIStyle style) {
			Engine.drawn.Add("Button " + r + " " + text);
			if (tap == null || !r.Contains(tap.Value)) return false;
			tap = null;
			return true;
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }

		public override string ToString() { return "(" + x + ", " + y + ", " + width + ", " + height + ")"; }
	}
}
