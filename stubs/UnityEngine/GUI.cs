// Stand-in for the Unity engine (not Unity's code): the immediate-mode GUI (GUI, GUILayout, GUIStyle, GUISkin,
// GUIContent, GUIUtility) and the GUIElement components (GUIText, GUITexture). Nothing is drawn: one OnGUI pass per
// frame records every control (kind, screen rect, text) for the host, and the click and the characters of the frame
// reach the controls under them as Unity's IMGUI gives them. Only what ATLAS calls.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public enum ImagePosition { ImageLeft, ImageAbove, ImageOnly, TextOnly }

	public enum TextClipping { Overflow, Clip }

	public sealed class Font : Object { }

	/// <summary>A control drawn in a frame: its kind ("Button", "Label", "Window"...), its rect on the screen
	/// (GUI coordinates: origin top-left, y down; the visible part) and the text it shows.</summary>
	public sealed class DrawnControl
	{
		public string Kind;
		public Rect Rect;
		public string Text;

		public override string ToString() { return Kind + " " + Rect + " \"" + Text + "\""; }
	}

	public class RectOffset
	{
		internal int left, right, top, bottom;

		public RectOffset(int left, int right, int top, int bottom)
		{
			this.left = left;
			this.right = right;
			this.top = top;
			this.bottom = bottom;
		}

		internal int horizontal { get { return left + right; } }
		internal int vertical { get { return top + bottom; } }
		internal RectOffset Copy() { return new RectOffset(left, right, top, bottom); }
	}

	public sealed class GUIStyleState
	{
		internal GUIStyleState() { }

		public Color textColor { get; set; } = Color.black;
		public Texture2D background { get; set; }

		internal GUIStyleState Copy() { return (GUIStyleState)MemberwiseClone(); }
	}

	public sealed class GUIStyle
	{
		internal const int defaultFontSize = 13;
		GUIStyleState _normal = new GUIStyleState();
		internal float fixedHeight;

		public GUIStyle() { }

		public GUIStyle(GUIStyle other)
		{
			if (other == null) return;
			name = other.name;
			_normal = other._normal.Copy();
			alignment = other.alignment;
			fontSize = other.fontSize;
			fixedWidth = other.fixedWidth;
			fixedHeight = other.fixedHeight;
			imagePosition = other.imagePosition;
			margin = other.margin == null ? null : other.margin.Copy();
			padding = other.padding == null ? null : other.padding.Copy();
			border = other.border == null ? null : other.border.Copy();
			clipping = other.clipping;
			wordWrap = other.wordWrap;
		}

		public string name { get; set; } = "";
		public GUIStyleState normal { get { return _normal; } }
		public TextAnchor alignment { get; set; }
		public int fontSize { get; set; }
		public float fixedWidth { get; set; }
		public ImagePosition imagePosition { get; set; }
		public RectOffset margin { get; set; } = new RectOffset(0, 0, 0, 0);
		public RectOffset padding { get; set; } = new RectOffset(0, 0, 0, 0);
		public RectOffset border { get; set; } = new RectOffset(0, 0, 0, 0);
		public TextClipping clipping { get; set; }
		public bool wordWrap { get; set; }

		// Looks the style up by name in the current skin (GUI.skin), as Unity does.
		public static implicit operator GUIStyle(string str) { return GUI.skin.GetStyle(str); }

		// Text metrics estimated from the text: 7 px a character and 1.3 x the font size a line at the default size.
		internal float charWidth { get { return 7f * size / defaultFontSize; } }
		internal float lineHeight { get { return (float)Math.Round(size * 1.3f); } }
		int size { get { return fontSize > 0 ? fontSize : defaultFontSize; } }
		int padH { get { return padding == null ? 0 : padding.horizontal; } }
		int padV { get { return padding == null ? 0 : padding.vertical; } }

		public float CalcHeight(GUIContent content, float width)
		{
			if (fixedHeight > 0f) return fixedHeight;
			string text = content == null ? null : content.text;
			Texture image = content == null ? null : content.image;
			float h = CountLines(text, wordWrap ? width - padH : 0f, charWidth) * lineHeight;
			if (image != null)
			{
				switch (imagePosition)
				{
					case ImagePosition.ImageAbove: h += image.height; break;
					case ImagePosition.ImageOnly: h = image.height; break;
					case ImagePosition.ImageLeft: h = Math.Max(h, image.height); break;
				}
			}
			return h + padV;
		}

		public Vector2 CalcSize(GUIContent content)
		{
			string text = content == null ? null : content.text;
			Texture image = content == null ? null : content.image;
			int longest = 0;
			string[] lines = Lines(text);
			foreach (string line in lines) longest = Math.Max(longest, line.Length);
			float w = longest * charWidth;
			float h = lines.Length * lineHeight;
			if (image != null)
			{
				switch (imagePosition)
				{
					case ImagePosition.ImageAbove: w = Math.Max(w, image.width); h += image.height; break;
					case ImagePosition.ImageOnly: w = image.width; h = image.height; break;
					case ImagePosition.ImageLeft: w += image.width; h = Math.Max(h, image.height); break;
				}
			}
			w += padH;
			h += padV;
			if (fixedWidth > 0f) w = fixedWidth;
			if (fixedHeight > 0f) h = fixedHeight;
			return new Vector2(w, h);
		}

		static string[] Lines(string text)
		{
			return string.IsNullOrEmpty(text) ? new[] { "" } : text.Replace("\r\n", "\n").Split('\n');
		}

		// Lines the text takes; width <= 0: no wrapping. Words wrap at spaces, a word longer than a line is broken.
		static int CountLines(string text, float width, float charWidth)
		{
			string[] paragraphs = Lines(text);
			if (width <= 0f) return paragraphs.Length;
			int maxChars = Math.Max(1, (int)Math.Floor(width / charWidth));
			int lines = 0;
			foreach (string p in paragraphs)
			{
				int n = 1, col = 0;
				foreach (string word in p.Split(' '))
				{
					int len = word.Length;
					int need = col == 0 ? len : col + 1 + len;
					if (need <= maxChars)
					{
						col = need;
						continue;
					}
					if (col > 0) n++;
					while (len > maxChars)
					{
						n++;
						len -= maxChars;
					}
					col = len;
				}
				lines += n;
			}
			return lines;
		}

		internal static GUIStyle Make(string name, TextAnchor alignment, int padding, bool wordWrap)
		{
			return new GUIStyle
			{
				name = name,
				alignment = alignment,
				padding = new RectOffset(padding, padding, padding, padding),
				margin = new RectOffset(4, 4, 4, 4),
				wordWrap = wordWrap,
			};
		}
	}

	public class GUIContent
	{
		public GUIContent() : this(string.Empty) { }
		public GUIContent(string text) : this(text, null) { }
		public GUIContent(string text, Texture image)
		{
			this.text = text;
			this.image = image;
		}

		public string text { get; set; }
		public Texture image { get; set; }

		// What the control shows: its text, else its image's name, else "".
		internal string shown
		{
			get
			{
				if (!string.IsNullOrEmpty(text)) return text;
				if (image != null) return image.name ?? "";
				return "";
			}
		}
	}

	public sealed class GUISkin : Object
	{
		readonly HashSet<string> warned = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
		internal readonly GUIStyle error = new GUIStyle { name = "StyleNotFoundError" };

		public GUIStyle box { get; set; } = GUIStyle.Make("box", TextAnchor.UpperCenter, 4, false);
		public GUIStyle button { get; set; } = GUIStyle.Make("button", TextAnchor.MiddleCenter, 4, false);
		public GUIStyle toggle { get; set; } = GUIStyle.Make("toggle", TextAnchor.UpperLeft, 3, false);
		public GUIStyle label { get; set; } = GUIStyle.Make("label", TextAnchor.UpperLeft, 3, true);
		public GUIStyle textField { get; set; } = GUIStyle.Make("textfield", TextAnchor.UpperLeft, 3, false);
		public GUIStyle textArea { get; set; } = GUIStyle.Make("textarea", TextAnchor.UpperLeft, 3, true);
		public GUIStyle window { get; set; } = GUIStyle.Make("window", TextAnchor.UpperCenter, 8, false);
		public GUIStyle horizontalSlider { get; set; } = new GUIStyle { name = "horizontalslider", fixedHeight = 12f };
		public GUIStyle horizontalSliderThumb { get; set; } = new GUIStyle { name = "horizontalsliderthumb", fixedWidth = 10f, fixedHeight = 12f };
		public GUIStyle verticalScrollbar { get; set; } = new GUIStyle { name = "verticalscrollbar", fixedWidth = 15f };
		public GUIStyle verticalScrollbarThumb { get; set; } = new GUIStyle { name = "verticalscrollbarthumb", fixedWidth = 15f };
		public GUIStyle[] customStyles { get; set; } = new GUIStyle[0];

		/// <summary>The style of that name (the standard ones by their Unity names, the custom ones by their name), or null.</summary>
		public GUIStyle FindStyle(string styleName)
		{
			if (styleName == null) return null;
			switch (styleName.ToLowerInvariant())
			{
				case "box": return box;
				case "button": return button;
				case "toggle": return toggle;
				case "label": return label;
				case "textfield": return textField;
				case "textarea": return textArea;
				case "window": return window;
				case "horizontalslider": return horizontalSlider;
				case "horizontalsliderthumb": return horizontalSliderThumb;
				case "verticalscrollbar": return verticalScrollbar;
				case "verticalscrollbarthumb": return verticalScrollbarThumb;
			}
			if (customStyles != null)
				foreach (GUIStyle s in customStyles)
					if (s != null && string.Equals(s.name, styleName, StringComparison.OrdinalIgnoreCase)) return s;
			return null;
		}

		/// <summary>The style of that name; when the skin lacks it, a warning (once a name) and the error style, as Unity.</summary>
		public GUIStyle GetStyle(string styleName)
		{
			GUIStyle s = FindStyle(styleName);
			if (s != null) return s;
			if (warned.Add(styleName ?? ""))
				Debug.LogWarning("Unable to find style '" + styleName + "' in skin '" + name + "'");
			return error;
		}
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		const int NoWindow = int.MinValue;
		static readonly GUISkin builtinSkin = new GUISkin { name = "GameSkin" };

		static GUISkin _skin;
		static Matrix4x4 _matrix = Matrix4x4.identity;

		// Where controls land: group offset (before GUI.matrix), visible area on the screen, window being drawn.
		static Vector2 offset;
		static Rect clip = ScreenArea();
		static int window = NoWindow;
		static readonly List<KeyValuePair<Vector2, Rect>> clips = new List<KeyValuePair<Vector2, Rect>>();

		// The frame's input: which window the click belongs to, whether a control took it, whether the typed text went.
		static int clickWindow = NoWindow;
		static bool clickTaken, typedTaken;
		static int nextControlId = PassiveIds, nextKeyboardId;
		const int PassiveIds = 100000; // ids of the controls that take no keyboard focus start here
		static int keyboardWindow = NoWindow;

		// Windows: front first; their screen rects in this frame and in the last one.
		static readonly List<int> windowOrder = new List<int>();
		static Dictionary<int, Rect> windowRects = new Dictionary<int, Rect>();
		static Dictionary<int, Rect> lastWindowRects = new Dictionary<int, Rect>();

		static List<DrawnControl> drawn = new List<DrawnControl>();
		static List<DrawnControl> lastFrame = new List<DrawnControl>();
		static bool warnedNullTexture;

		public static GUISkin skin
		{
			get { return _skin != null ? _skin : builtinSkin; }
			set { _skin = value; }
		}

		public static Matrix4x4 matrix
		{
			get { return _matrix; }
			set { _matrix = value; }
		}

		public static Color color { get; set; } = Color.white;
		public static bool enabled { get; set; } = true;
		public static bool changed { get; set; }
		public static int depth { get; set; }

		// ---- host side ----

		/// <summary>The controls drawn in the last frame, in drawing order.</summary>
		internal static IReadOnlyList<DrawnControl> HostLastFrame { get { return lastFrame; } }

		/// <summary>Before the frame's OnGUI calls: fresh record, state reset, the click given to the window under it.</summary>
		internal static void HostBeginFrame()
		{
			drawn = new List<DrawnControl>();
			windowRects = new Dictionary<int, Rect>();
			nextControlId = PassiveIds;
			nextKeyboardId = 0;
			clickTaken = false;
			typedTaken = false;
			GUIUtility.hotControl = 0;
			HostBeginOnGUI();
			clickWindow = NoWindow;
			if (Input.clicked)
			{
				foreach (int id in windowOrder)
				{
					if (lastWindowRects.TryGetValue(id, out Rect r) && r.Contains(Input.guiMouse))
					{
						clickWindow = id;
						break;
					}
				}
				if (clickWindow != NoWindow) BringWindowToFront(clickWindow);
			}
			RecordGUITexts();
		}

		/// <summary>Before each OnGUI call (Unity resets these for every script's OnGUI).</summary>
		internal static void HostBeginOnGUI()
		{
			_skin = null;
			_matrix = Matrix4x4.identity;
			color = Color.white;
			enabled = true;
			changed = false;
			clips.Clear();
			offset = Vector2.zero;
			clip = ScreenArea();
			window = NoWindow;
		}

		/// <summary>After each OnGUI call: the groups it left open are an error, as in Unity.</summary>
		internal static void HostEndOnGUI()
		{
			if (clips.Count == 0) return;
			Debug.LogError("GUI Error: You are pushing more GUIClips than you are popping. Make sure they are balanced.");
			clips.Clear();
			offset = Vector2.zero;
			clip = ScreenArea();
		}

		/// <summary>After the frame's OnGUI calls: the record becomes the last frame's.</summary>
		internal static void HostEndFrame()
		{
			HostEndOnGUI();
			lastFrame = drawn;
			lastWindowRects = windowRects;
		}

		// ---- controls ----

		public static void Label(Rect position, string text) { DoLabel("Label", position, new GUIContent(text)); }
		public static void Label(Rect position, GUIContent content) { DoLabel("Label", position, content); }
		public static void Label(Rect position, string text, GUIStyle style) { DoLabel("Label", position, new GUIContent(text)); }
		public static void Label(Rect position, GUIContent content, GUIStyle style) { DoLabel("Label", position, content); }

		public static void Box(Rect position, string text) { DoLabel("Box", position, new GUIContent(text)); }
		public static void Box(Rect position, string text, GUIStyle style) { DoLabel("Box", position, new GUIContent(text)); }

		public static bool Button(Rect position, string text) { return DoButton("Button", position, new GUIContent(text)); }
		public static bool Button(Rect position, Texture image) { return DoButton("Button", position, new GUIContent(null, image)); }
		public static bool Button(Rect position, GUIContent content) { return DoButton("Button", position, content); }
		public static bool Button(Rect position, string text, GUIStyle style) { return DoButton("Button", position, new GUIContent(text)); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return DoButton("Button", position, new GUIContent(null, image)); }
		public static bool Button(Rect position, GUIContent content, GUIStyle style) { return DoButton("Button", position, content); }

		// True in the frame of a click on it (the host's click is a press and release).
		public static bool RepeatButton(Rect position, Texture image, GUIStyle style) { return DoButton("RepeatButton", position, new GUIContent(null, image)); }

		public static bool Toggle(Rect position, bool value, string text)
		{
			int id = ++nextControlId;
			Record("Toggle", position, text);
			if (!TakeClick(position, id)) return value;
			changed = true;
			return !value;
		}

		public static string TextField(Rect position, string text) { return DoTextField("TextField", position, text, -1, false, '\0'); }
		public static string TextField(Rect position, string text, int maxLength) { return DoTextField("TextField", position, text, maxLength, false, '\0'); }
		public static string TextField(Rect position, string text, GUIStyle style) { return DoTextField("TextField", position, text, -1, false, '\0'); }

		public static string PasswordField(Rect position, string password, char maskChar) { return DoTextField("PasswordField", position, password, -1, false, maskChar); }
		public static string PasswordField(Rect position, string password, char maskChar, int maxLength) { return DoTextField("PasswordField", position, password, maxLength, false, maskChar); }
		public static string PasswordField(Rect position, string password, char maskChar, GUIStyle style) { return DoTextField("PasswordField", position, password, -1, false, maskChar); }
		public static string PasswordField(Rect position, string password, char maskChar, int maxLength, GUIStyle style) { return DoTextField("PasswordField", position, password, maxLength, false, maskChar); }

		public static string TextArea(Rect position, string text) { return DoTextField("TextArea", position, text, -1, true, '\0'); }
		public static string TextArea(Rect position, string text, GUIStyle style) { return DoTextField("TextArea", position, text, -1, true, '\0'); }

		// A click sets the value from its x position along the track.
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			int id = ++nextControlId;
			Record("HorizontalSlider", position, "");
			if (!TakeClick(position, id)) return value;
			float thumb = skin.horizontalSliderThumb != null ? skin.horizontalSliderThumb.fixedWidth : 0f;
			float track = position.width - thumb;
			float t = track > 0f ? (LocalMouse().x - position.x - thumb / 2f) / track : 0f;
			t = Math.Max(0f, Math.Min(1f, t));
			changed = true;
			return leftValue + (rightValue - leftValue) * t;
		}

		public static void DrawTexture(Rect position, Texture image) { DrawTexture(position, image, ScaleMode.StretchToFill, true, 0f); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { DrawTexture(position, image, scaleMode, true, 0f); }

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
		{
			if (image == null)
			{
				if (!warnedNullTexture) Debug.LogWarning("null texture passed to GUI.DrawTexture");
				warnedNullTexture = true;
				return;
			}
			Rect r = position;
			float aspect = imageAspect != 0f ? imageAspect : image.height > 0 ? (float)image.width / image.height : 0f;
			if (scaleMode == ScaleMode.ScaleToFit && aspect > 0f && position.width > 0f && position.height > 0f)
			{
				if (aspect > position.width / position.height)
				{
					float h = position.width / aspect;
					r = new Rect(position.x, position.y + (position.height - h) / 2f, position.width, h);
				}
				else
				{
					float w = position.height * aspect;
					r = new Rect(position.x + (position.width - w) / 2f, position.y, w, position.height);
				}
			}
			Record("DrawTexture", r, image.name);
		}

		// ---- groups, scroll views, windows ----

		public static void BeginGroup(Rect position) { BeginGroup(position, ""); }

		public static void BeginGroup(Rect position, string text)
		{
			if (!string.IsNullOrEmpty(text)) Record("Group", position, text);
			PushClip(position, new Vector2(position.x, position.y));
		}

		public static void EndGroup() { PopClip("EndGroup"); }

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			float bar = skin.verticalScrollbar != null && skin.verticalScrollbar.fixedWidth > 0f ? skin.verticalScrollbar.fixedWidth : 15f;
			float clipW = position.width, clipH = position.height;
			bool needH = viewRect.width > clipW, needV = false;
			if (needH) clipH -= bar;
			if (viewRect.height > clipH)
			{
				needV = true;
				clipW -= bar;
				if (!needH && viewRect.width > clipW)
				{
					needH = true;
					clipH -= bar;
				}
			}
			scrollPosition.y = needV ? Scrollbar("VerticalScrollbar", new Rect(position.x + clipW, position.y, bar, clipH), scrollPosition.y, clipH, viewRect.height, true) : 0f;
			scrollPosition.x = needH ? Scrollbar("HorizontalScrollbar", new Rect(position.x, position.y + clipH, clipW, bar), scrollPosition.x, clipW, viewRect.width, false) : 0f;
			PushClip(new Rect(position.x, position.y, clipW, clipH),
				new Vector2(position.x - scrollPosition.x - viewRect.x, position.y - scrollPosition.y - viewRect.y));
			return scrollPosition;
		}

		public static void EndScrollView() { PopClip("EndScrollView"); }

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text) { return DoWindow(id, clientRect, func, text); }
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style) { return DoWindow(id, clientRect, func, text); }

		// Windows are not dragged here: the host's click is a press and release in one frame.
		public static void DragWindow() { }

		public static void BringWindowToFront(int windowID)
		{
			windowOrder.Remove(windowID);
			windowOrder.Insert(0, windowID);
		}

		public static void BringWindowToBack(int windowID)
		{
			windowOrder.Remove(windowID);
			windowOrder.Add(windowID);
		}

		// Brings the window to the front; a text field outside it loses the keyboard focus.
		public static void FocusWindow(int windowID)
		{
			BringWindowToFront(windowID);
			if (keyboardWindow != windowID)
			{
				GUIUtility.keyboardControl = 0;
				keyboardWindow = NoWindow;
			}
		}

		// ---- the machinery ----

		static Rect ScreenArea() { return new Rect(0f, 0f, Screen.width, Screen.height); }

		// The bounding box on the screen of a rect in the current group's coordinates.
		internal static Rect ToScreen(Rect r)
		{
			float minX = float.MaxValue, minY = float.MaxValue, maxX = float.MinValue, maxY = float.MinValue;
			for (int i = 0; i < 4; i++)
			{
				float x = (i & 1) == 0 ? r.x : r.x + r.width;
				float y = (i & 2) == 0 ? r.y : r.y + r.height;
				Vector3 p = _matrix.MultiplyPoint3x4(new Vector3(x + offset.x, y + offset.y, 0f));
				minX = Math.Min(minX, p.x);
				minY = Math.Min(minY, p.y);
				maxX = Math.Max(maxX, p.x);
				maxY = Math.Max(maxY, p.y);
			}
			return new Rect(minX, minY, maxX - minX, maxY - minY);
		}

		// The group offset on the screen, as Unity's GUIClip.Unclip (used by GUIUtility.RotateAroundPivot).
		internal static Vector2 Unclip(Vector2 p) { return p + offset; }

		static Rect Intersect(Rect a, Rect b)
		{
			float x = Math.Max(a.x, b.x), y = Math.Max(a.y, b.y);
			float w = Math.Min(a.x + a.width, b.x + b.width) - x, h = Math.Min(a.y + a.height, b.y + b.height) - y;
			return new Rect(x, y, Math.Max(0f, w), Math.Max(0f, h));
		}

		// The mouse in the current group's coordinates (back through GUI.matrix and the group offsets).
		static Vector2 LocalMouse()
		{
			Vector2 m = Input.guiMouse;
			Vector3 p = _matrix.inverse.MultiplyPoint3x4(new Vector3(m.x, m.y, 0f));
			return new Vector2(p.x - offset.x, p.y - offset.y);
		}

		// The frame's click, if no control took it yet, it belongs to this window (or to no window), the GUI is
		// enabled and it falls in the rect and in the visible area.
		static bool TakeClick(Rect position, int id)
		{
			if (!Input.clicked || clickTaken || !enabled || window != clickWindow) return false;
			if (!clip.Contains(Input.guiMouse) || !position.Contains(LocalMouse())) return false;
			clickTaken = true;
			GUIUtility.hotControl = id;
			return true;
		}

		static void Record(string kind, Rect position, string text)
		{
			Rect r = Intersect(ToScreen(position), clip);
			if (r.width <= 0f || r.height <= 0f) return;
			drawn.Add(new DrawnControl { Kind = kind, Rect = r, Text = text ?? "" });
		}

		static void DoLabel(string kind, Rect position, GUIContent content)
		{
			Record(kind, position, content == null ? "" : content.shown);
		}

		static bool DoButton(string kind, Rect position, GUIContent content)
		{
			int id = ++nextControlId;
			Record(kind, position, content == null ? "" : content.shown);
			if (!TakeClick(position, id)) return false;
			changed = true;
			return true;
		}

		// A click in it gives it the keyboard focus; the focused one takes the frame's characters ('\b' deletes the
		// last one; Return adds a line in a text area and ends the editing of a one-line field).
		static string DoTextField(string kind, Rect position, string text, int maxLength, bool multiline, char mask)
		{
			int id = ++nextKeyboardId;
			text = text ?? "";
			if (maxLength >= 0 && text.Length > maxLength) text = text.Substring(0, maxLength);
			if (TakeClick(position, id))
			{
				GUIUtility.keyboardControl = id;
				keyboardWindow = window;
			}
			string typed = Input.typed;
			if (GUIUtility.keyboardControl == id && enabled && !typedTaken && !string.IsNullOrEmpty(typed))
			{
				typedTaken = true;
				var sb = new StringBuilder(text);
				foreach (char c in typed)
				{
					if (c == '\b')
					{
						if (sb.Length > 0) sb.Length--;
						continue;
					}
					char ch = c == '\r' ? '\n' : c;
					if (ch == '\n' && !multiline)
					{
						GUIUtility.keyboardControl = 0;
						keyboardWindow = NoWindow;
						break;
					}
					if (ch != '\n' && char.IsControl(ch)) continue;
					if (maxLength >= 0 && sb.Length >= maxLength) continue;
					sb.Append(ch);
				}
				string edited = sb.ToString();
				if (edited != text)
				{
					text = edited;
					changed = true;
				}
			}
			Record(kind, position, mask == '\0' ? text : new string(mask, text.Length));
			return text;
		}

		// A click in the track pages towards it, as Unity's scrollbars; the value stays within [0, total - visible].
		static float Scrollbar(string kind, Rect position, float value, float visible, float total, bool vertical)
		{
			int id = ++nextControlId;
			float max = Math.Max(0f, total - visible);
			value = Math.Max(0f, Math.Min(max, value));
			Record(kind, position, "");
			if (!TakeClick(position, id)) return value;
			float length = vertical ? position.height : position.width;
			float thumb = Math.Min(length, Math.Max(10f, total > 0f ? length * visible / total : length));
			float start = max > 0f ? (length - thumb) * value / max : 0f;
			Vector2 m = LocalMouse();
			float at = vertical ? m.y - position.y : m.x - position.x;
			if (at < start) value = Math.Max(0f, value - visible);
			else if (at > start + thumb) value = Math.Min(max, value + visible);
			changed = true;
			return value;
		}

		static void PushClip(Rect visible, Vector2 newOffset)
		{
			clips.Add(new KeyValuePair<Vector2, Rect>(offset, clip));
			clip = Intersect(clip, ToScreen(visible));
			offset = offset + newOffset;
		}

		internal static void PopClip(string caller)
		{
			if (clips.Count == 0)
			{
				Debug.LogError("GUI Error: " + caller + ": you are popping more GUIClips than you pushed. Make sure they are balanced.");
				return;
			}
			KeyValuePair<Vector2, Rect> top = clips[clips.Count - 1];
			clips.RemoveAt(clips.Count - 1);
			offset = top.Key;
			clip = top.Value;
		}

		// The window's function is called at once, its controls offset to the window and clipped by it; the state it
		// changes (groups, matrix, colour, enabled, skin) does not leak out, as Unity calls it apart.
		static Rect DoWindow(int id, Rect clientRect, WindowFunction func, string text)
		{
			if (!windowOrder.Contains(id)) windowOrder.Insert(0, id);
			var savedClips = new List<KeyValuePair<Vector2, Rect>>(clips);
			Vector2 savedOffset = offset;
			Rect savedClip = clip;
			int savedWindow = window;
			Matrix4x4 savedMatrix = _matrix;
			Color savedColor = color;
			bool savedEnabled = enabled;
			GUISkin savedSkin = _skin;
			try
			{
				clips.Clear();
				offset = Vector2.zero;
				clip = ScreenArea();
				window = id;
				Rect onScreen = ToScreen(clientRect);
				windowRects[id] = onScreen;
				Record("Window", clientRect, text);
				clip = Intersect(clip, onScreen);
				offset = new Vector2(clientRect.x, clientRect.y);
				if (func != null) func(id);
				// A click in a window that no control of it took is the window's (it was focused).
				if (clickWindow == id && Input.clicked) clickTaken = true;
			}
			finally
			{
				clips.Clear();
				clips.AddRange(savedClips);
				offset = savedOffset;
				clip = savedClip;
				window = savedWindow;
				_matrix = savedMatrix;
				color = savedColor;
				enabled = savedEnabled;
				_skin = savedSkin;
			}
			return clientRect;
		}

		// GUIText components are drawn by the camera before OnGUI: recorded first.
		static void RecordGUITexts()
		{
			foreach (GUIText t in GameObject.AllComponents<GUIText>())
			{
				if (!t.enabled || string.IsNullOrEmpty(t.text)) continue;
				Rect r = t.GetScreenRect();
				var onScreen = new Rect(r.x, Screen.height - r.y - r.height, r.width, r.height);
				Rect visible = Intersect(onScreen, ScreenArea());
				if (visible.width > 0f && visible.height > 0f) drawn.Add(new DrawnControl { Kind = "GUIText", Rect = visible, Text = t.text });
			}
		}
	}

	public static class GUILayout
	{
		public static void BeginArea(Rect screenRect) { GUI.BeginGroup(screenRect); }
		public static void EndArea() { GUI.PopClip("EndArea"); }
	}

	public static class GUIUtility
	{
		/// <summary>The control that took this frame's click (0: none).</summary>
		public static int hotControl { get; internal set; }

		/// <summary>The text field that has the keyboard focus (0: none).</summary>
		public static int keyboardControl { get; internal set; }

		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			Matrix4x4 m = GUI.matrix;
			Vector2 p = GUI.Unclip(pivotPoint);
			GUI.matrix = Matrix4x4.TRS(new Vector3(p.x, p.y, 0f), Quaternion.Euler(0f, 0f, angle), Vector3.one)
				* Matrix4x4.TRS(new Vector3(-p.x, -p.y, 0f), Quaternion.identity, Vector3.one) * m;
		}
	}

	/// <summary>A component drawn on the screen by the camera, placed in viewport coordinates by its transform.</summary>
	public class GUIElement : Behaviour
	{
		/// <summary>Whether the point (screen coordinates, y up) is in its rect on the screen.</summary>
		public bool HitTest(Vector3 screenPosition)
		{
			return GetScreenRect().Contains(screenPosition);
		}

		internal virtual Rect GetScreenRect() { return new Rect(0f, 0f, 0f, 0f); }
	}

	public sealed class GUITexture : GUIElement
	{
		public Rect pixelInset { get; set; }

		// As Unity: centred on the position, scaled to the screen by the transform's scale, then moved and grown by pixelInset.
		internal override Rect GetScreenRect()
		{
			Vector3 p = transform.position, s = transform.localScale;
			float w = Screen.width, h = Screen.height;
			Rect inset = pixelInset;
			return new Rect(p.x * w - s.x * w * 0.5f + inset.x, p.y * h - s.y * h * 0.5f + inset.y,
				s.x * w + inset.width, s.y * h + inset.height);
		}
	}

	public sealed class GUIText : GUIElement
	{
		Material _material;

		public string text { get; set; } = "";

		public Material material
		{
			get { return _material != null ? _material : (_material = new Material((Shader)null) { name = "Font Material" }); }
			set { _material = value; }
		}

		// Anchored at its upper left corner on the position; its size estimated from the text as GUIStyle does.
		internal override Rect GetScreenRect()
		{
			var style = new GUIStyle();
			Vector2 size = style.CalcSize(new GUIContent(text));
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width, p.y * Screen.height - size.y, size.x, size.y);
		}
	}
}
