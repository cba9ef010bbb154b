// Stand-in for the Unity engine (UnityEngine): the immediate-mode GUI. Each frame's labels, buttons, text fields and
// textures are recorded; a button press or typed text handed in by the host is answered by the next GUI pass.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public class Event
	{
		public static Event current = new Event();
	}

	public class GUIStyle
	{
		public string name = "";
		public Font font;
		public int fontSize;
		public TextAnchor alignment;
		public bool wordWrap;
		public RectOffset padding = new RectOffset();
		public RectOffset margin = new RectOffset();
		public GUIStyle() { }
		/// <summary>
		/// Only name, font, fontSize and alignment are copied here; wordWrap, padding and margin
		/// keep their defaults, whereas Unity's copy constructor copies every setting of the other
		/// style.
		/// </summary>
		public GUIStyle(GUIStyle other) { if (other != null) { name = other.name; font = other.font; fontSize = other.fontSize; alignment = other.alignment; } }
		/// <summary>
		/// Each read builds a new style in this stub, so changes to it are not kept; Unity hands
		/// back one shared style instance.
		/// </summary>
		public static GUIStyle none { get { return new GUIStyle { name = "none" }; } }
	}

	public class GUISkin : ScriptableObject
	{
		Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>();
		public Font font;
		// Never null: a style that the skin does not hold yet is made on first use.
		public GUIStyle GetStyle(string styleName)
		{
			GUIStyle s;
			if (!styles.TryGetValue(styleName, out s)) styles[styleName] = s = new GUIStyle { name = styleName };
			return s;
		}
	}

	public static class GUIUtility
	{
		/// <summary>
		/// The body is empty, so GUI.matrix is left unchanged; in Unity this call rotates later GUI
		/// drawing around the pivot.
		/// </summary>
		public static void RotateAroundPivot(float angle, Vector2 pivot) { }
		public static int hotControl;
		public static int keyboardControl;
	}

	public static class GUILayout
	{
		public static void BeginArea(Rect r) { GUI.areas.Push(r); }
		public static void EndArea() { if (GUI.areas.Count > 0) GUI.areas.Pop(); }
		/// <summary>
		/// These controls are recorded with an empty Rect because this stub does no automatic
		/// layout, unlike Unity, which places GUILayout controls one after another inside the
		/// current area.
		/// </summary>
		public static void Label(string text) { GUI.Label(new Rect(), text); }
		public static bool Button(string text) { return GUI.Button(new Rect(), text); }
	}

	public static class GUI
	{
		public class Entry
		{
			public string Kind;
			public string Text;
			public Rect Rect;
			public override string ToString()
			{
				switch (Kind)
				{
					case "button": return "[" + Text + "]";
					case "texture": return "<" + Text + ">";
					case "field": return "{" + Text + "}";
					default: return Text;
				}
			}
		}

		public delegate void WindowFunction(int id);

		public static GUISkin skin;
		public static Color color = Color.white;
		public static Color backgroundColor = Color.white;
		public static Color contentColor = Color.white;
		public static Matrix4x4 matrix;
		public static bool enabled = true;
		public static int depth;
		public static List<Entry> LastFrame = new List<Entry>();
		public static bool PressResult;
		internal static Stack<Rect> areas = new Stack<Rect>();

		static List<Entry> current = new List<Entry>();
		static string pendingPress, pendingType, nextName, focused, held;
		static int pendingSkip;
		static bool pressTaken, typeTaken;

		// "text #n" presses the n-th button of the pass with that text (buttons that share a style and no text).
		public static void Press(string text)
		{
			pendingPress = Norm(text); pendingSkip = 0; pressTaken = false;
			int h = pendingPress.LastIndexOf(" #"), n;
			if (h > 0 && int.TryParse(pendingPress.Substring(h + 2), out n) && n > 0) { pendingPress = pendingPress.Substring(0, h).Trim(); pendingSkip = n - 1; }
		}
		// Holds the RepeatButton with that text down (null lets go): it returns true in every pass until let go.
		public static void Hold(string text) { held = text == null ? null : Norm(text); if (text != null) Press(text); }
		public static void Type(string text) { pendingType = text; typeTaken = false; }

		internal static void Reset()
		{
			LastFrame = new List<Entry>(); current = new List<Entry>();
			pendingPress = pendingType = nextName = focused = held = null; color = Color.white;
		}

		internal static void BeginFrame() { current = new List<Entry>(); areas.Clear(); }
		internal static void EndFrame()
		{
			LastFrame = current;
			if (pendingPress != null) { PressResult = pressTaken; pendingPress = null; }
			if (pendingType != null && typeTaken) pendingType = null;
		}

		static string Norm(string s) { return (s ?? "").Replace("\r", "").Replace("\n", " ").Trim().ToLowerInvariant(); }

		static void Add(string kind, string text, Rect r) { current.Add(new Entry { Kind = kind, Text = (text ?? "").Replace("\n", " "), Rect = r }); }

		static string ButtonText(string text, GUIStyle style)
		{
			return string.IsNullOrEmpty(text) ? (style != null && style.name != "" ? style.name : "button") : text;
		}

		static bool Clicked(string shown)
		{
			if (pendingPress == null || pressTaken || !enabled) return false;
			if (Norm(shown) != pendingPress) return false;
			if (pendingSkip > 0) { pendingSkip--; return false; }
			pressTaken = true;
			return true;
		}

		public static void Label(Rect r, string text) { Add("label", text, r); }
		/// <summary>
		/// The style argument is ignored here, and Box below is recorded as a plain label.
		/// </summary>
		public static void Label(Rect r, string text, GUIStyle style) { Add("label", text, r); }
		public static void Label(Rect r, Texture tex) { DrawTexture(r, tex); }
		public static void Label(Rect r, Texture tex, GUIStyle style) { DrawTexture(r, tex); }
		public static void Box(Rect r, string text) { Add("label", text, r); }
		public static void Box(Rect r, string text, GUIStyle style) { Add("label", text, r); }

		public static bool Button(Rect r, string text) { return Button(r, text, null); }
		public static bool Button(Rect r, string text, GUIStyle style)
		{
			string shown = ButtonText(text, style);
			Add("button", shown, r);
			return Clicked(shown);
		}
		public static bool Button(Rect r, Texture tex) { return Button(r, tex, null); }
		public static bool Button(Rect r, Texture tex, GUIStyle style) { return Button(r, tex == null ? "" : tex.name, style); }
		public static bool RepeatButton(Rect r, string text) { return RepeatButton(r, text, null); }
		public static bool RepeatButton(Rect r, string text, GUIStyle style)
		{
			return Button(r, text, style) | (held != null && enabled && Norm(ButtonText(text, style)) == held);
		}

		public static void DrawTexture(Rect r, Texture tex) { Add("texture", tex == null ? "null" : (tex.name == "" ? tex.GetType().Name : tex.name), r); }
		public static void DrawTexture(Rect r, Texture tex, ScaleMode mode) { DrawTexture(r, tex); }
		public static void DrawTexture(Rect r, Texture tex, ScaleMode mode, bool alpha) { DrawTexture(r, tex); }

		public static void SetNextControlName(string name) { nextName = name; }
		public static void FocusControl(string name) { focused = name; }
		public static string GetNameOfFocusedControl() { return focused ?? ""; }

		public static string TextField(Rect r, string text) { return TextField(r, text, -1, null); }
		public static string TextField(Rect r, string text, GUIStyle style) { return TextField(r, text, -1, style); }
		public static string TextField(Rect r, string text, int maxLength) { return TextField(r, text, maxLength, null); }
		public static string TextField(Rect r, string text, int maxLength, GUIStyle style)
		{
			string name = nextName;
			nextName = null;
			if (pendingType != null && !typeTaken && (focused == null || focused == name))
			{
				text = pendingType;
				if (maxLength >= 0 && text.Length > maxLength) text = text.Substring(0, maxLength);
				typeTaken = true;
			}
			Add("field", text, r);
			return text ?? "";
		}

		public static Rect Window(int id, Rect r, WindowFunction func, string title)
		{
			if (!string.IsNullOrEmpty(title)) Add("label", title, r);
			func(id);
			return r;
		}
		/// <summary>
		/// Both overloads do nothing here; in Unity they make the window draggable by the mouse.
		/// </summary>
		public static void DragWindow() { }
		public static void DragWindow(Rect r) { }
	}
}
