// Stand-in for Unity's immediate-mode GUI (not Unity): it records what each call draws, with its rect
// on screen, and a Button answers a click (mouse down and up inside its rect).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ScaleMode { StretchToFill }

	/// <summary>
	/// Unity's TextAnchor has nine values, with LowerLeft and LowerCenter; here LowerRight is 6,
	/// not 8.
	/// </summary>
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerRight }

	public class RectOffset
	{
		public int left, right, top;
	}

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor = Color.black;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState hover = new GUIStyleState();
		public GUIStyleState active = new GUIStyleState();
		public TextAnchor alignment;
		public Font font;
		public RectOffset padding = new RectOffset();
	}

	public static class GUIUtility
	{
		public static void ScaleAroundPivot(Vector2 scale, Vector2 pivot)
		{
			GUI.matrix = Matrix4x4.Translate(new Vector3(pivot.x, pivot.y, 0f)) * Matrix4x4.Scale(new Vector3(scale.x, scale.y, 1f))
				* Matrix4x4.Translate(new Vector3(-pivot.x, -pivot.y, 0f)) * GUI.matrix;
		}
	}

	public static class GUI
	{
		/// <summary>One thing drawn: its kind (Button, Label, Texture, TextField), text or texture name, and rect on screen.</summary>
		public class Drawn
		{
			public string Kind;
			public string Text;
			public Rect Rect;
			public override string ToString() { return Kind + " " + Rect + " " + Text; }
		}

		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static Color color = Color.white;
		public static int depth;

		static bool m_clickUsed;
		static Vector2 m_downAt;
		static string m_typed = "";

		/// <summary>Set by the host: text typed, appended by the next text field drawn.</summary>
		public static void Type(string text) { m_typed += text; }

		internal static void Reset() { m_typed = ""; m_clickUsed = false; }

		internal static void BeginPass()
		{
			m_clickUsed = false;
			if (Input.GetMouseButtonDown(0)) m_downAt = MouseGui();
		}

		static Vector2 MouseGui() { return new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y); }

		static Rect OnScreen(Rect r)
		{
			Vector3 a = matrix.MultiplyPoint3x4(new Vector3(r.x, r.y, 0f));
			Vector3 b = matrix.MultiplyPoint3x4(new Vector3(r.xMax, r.yMax, 0f));
			return new Rect(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Abs(b.x - a.x), Math.Abs(b.y - a.y));
		}

		static Rect Record(string kind, string text, Rect r)
		{
			Rect s = OnScreen(r);
			Engine.Drawn.Add(new Drawn { Kind = kind, Text = text, Rect = s });
			return s;
		}

		public static void DrawTexture(Rect position, Texture image) { DrawTexture(position, image, ScaleMode.StretchToFill); }
		/// <summary>
		/// The scale mode is ignored; Unity also has ScaleToFit and ScaleAndCrop, which change how
		/// the image fills the rect.
		/// </summary>
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode)
		{
			if (image != null) Record("Texture", image.name, position);
		}

		public static void Label(Rect position, Texture image)
		{
			if (image != null) Record("Label", image.name, position);
		}

		public static void Label(Rect position, string text, GUIStyle style) { Record("Label", text, position); }

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			string shown = text;
			if (string.IsNullOrEmpty(shown) && style != null && style.normal.background != null) shown = style.normal.background.name;
			Rect s = Record("Button", shown, position);
			if (m_clickUsed || !Input.GetMouseButtonUp(0)) return false;
			if (!s.Contains(MouseGui()) || !s.Contains(m_downAt)) return false;
			m_clickUsed = true;
			return true;
		}

		/// <summary>
		/// Typed text goes to the next text field drawn, with no keyboard focus, whereas Unity
		/// edits only the focused field.
		/// </summary>
		public static string TextField(Rect position, string text)
		{
			text = (text ?? "") + m_typed;
			m_typed = "";
			Record("TextField", text, position);
			return text;
		}
	}
}
