// Stand-in for the Unity engine (UnityEngine): the immediate-mode GUI (GUI, GUILayout), GUISkin,
// GUIStyle, GUIContent, Event, GUIText and GUITexture. Nothing is drawn: what OnGUI draws in a frame
// (labels, boxes, buttons, fields) is kept as text for the host (GUIHost), and a button returns true
// only when the host has pressed the button of that text; fields return what they were given.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum EventType
    {
        MouseDown = 0, MouseUp = 1, MouseMove = 2, MouseDrag = 3, KeyDown = 4, KeyUp = 5, ScrollWheel = 6,
        Repaint = 7, Layout = 8, DragUpdated = 9, DragPerform = 10, DragExited = 15, Ignore = 11, Used = 12,
        ValidateCommand = 13, ExecuteCommand = 14, ContextClick = 16
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum TextAlignment { Left, Center, Right }
    public enum TextClipping { Overflow, Clip }
    public enum ImagePosition { ImageLeft, ImageAbove, ImageOnly, TextOnly }
    public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

    public sealed class Event
    {
        internal static Event s_current;
        /// <summary>The event OnGUI is handling (a Repaint event during the frame's OnGUI pass).</summary>
        public static Event current { get { return s_current; } set { s_current = value; } }

        public EventType type { get; set; }
        /// <summary>
        /// Unity keeps rawType as the event's original type after Use(), but here it follows type,
        /// so it turns to Used as well.
        /// </summary>
        public EventType rawType { get { return type; } }
        public Vector2 mousePosition { get; set; }
        public Vector2 delta { get; set; }
        public int button { get; set; }
        public int clickCount { get; set; }
        public KeyCode keyCode { get; set; }
        public char character { get; set; }
        public string commandName { get; set; }
        public bool shift { get; set; }
        public bool control { get; set; }
        public bool alt { get; set; }
        public bool command { get; set; }
        public bool isKey { get { return type == EventType.KeyDown || type == EventType.KeyUp; } }
        public bool isMouse { get { return type == EventType.MouseDown || type == EventType.MouseUp || type == EventType.MouseMove || type == EventType.MouseDrag; } }
        public void Use() { type = EventType.Used; }
    }

    [Serializable]
    public class GUIStyleState
    {
        public Texture2D background { get; set; }
        public Color textColor { get; set; }
    }

    [Serializable]
    public class RectOffset
    {
        public RectOffset() { }
        public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
        public int left { get; set; }
        public int right { get; set; }
        public int top { get; set; }
        public int bottom { get; set; }
        public int horizontal { get { return left + right; } }
        public int vertical { get { return top + bottom; } }
    }

    [Serializable]
    public class GUIStyle
    {
        public GUIStyle() { Init(); }
        public GUIStyle(GUIStyle other)
        {
            Init();
            if (other == null) return;
            // Unity's copy constructor copies every setting of the style. This one copies only the
            // name, font, size, font style, alignment, word wrap, rich text and the normal state.
            // The other states, offsets and sizes keep their defaults.
            name = other.name; font = other.font; fontSize = other.fontSize; fontStyle = other.fontStyle;
            alignment = other.alignment; wordWrap = other.wordWrap; richText = other.richText;
            normal.textColor = other.normal.textColor; normal.background = other.normal.background;
        }
        void Init()
        {
            name = ""; normal = new GUIStyleState(); hover = new GUIStyleState(); active = new GUIStyleState();
            focused = new GUIStyleState(); onNormal = new GUIStyleState(); onHover = new GUIStyleState();
            onActive = new GUIStyleState(); onFocused = new GUIStyleState();
            margin = new RectOffset(); padding = new RectOffset(); border = new RectOffset(); overflow = new RectOffset();
        }
        public static GUIStyle none { get { return new GUIStyle(); } }

        public string name { get; set; }
        public GUIStyleState normal { get; set; }
        public GUIStyleState hover { get; set; }
        public GUIStyleState active { get; set; }
        public GUIStyleState focused { get; set; }
        public GUIStyleState onNormal { get; set; }
        public GUIStyleState onHover { get; set; }
        public GUIStyleState onActive { get; set; }
        public GUIStyleState onFocused { get; set; }
        public RectOffset margin { get; set; }
        public RectOffset padding { get; set; }
        public RectOffset border { get; set; }
        public RectOffset overflow { get; set; }
        public Font font { get; set; }
        public int fontSize { get; set; }
        public FontStyle fontStyle { get; set; }
        public TextAnchor alignment { get; set; }
        public bool wordWrap { get; set; }
        public bool richText { get; set; }
        public TextClipping clipping { get; set; }
        public ImagePosition imagePosition { get; set; }
        public Vector2 contentOffset { get; set; }
        public float fixedWidth { get; set; }
        public float fixedHeight { get; set; }
        public bool stretchWidth { get; set; }
        public bool stretchHeight { get; set; }
        public float lineHeight { get { return fontSize > 0 ? fontSize : 16f; } }

        /// <summary>A rough size: a fixed advance per character (nothing is rendered).</summary>
        public Vector2 CalcSize(GUIContent content)
        {
            // Unity measures text with the style's font, but here each character advances half the
            // line height. Example: 10 characters at the default line height of 16 give a width of
            // 80 plus horizontal padding.
            string t = content != null && content.text != null ? content.text : "";
            float h = lineHeight;
            return new Vector2(t.Length * h * 0.5f + padding.horizontal, h + padding.vertical);
        }
        /// <summary>
        /// Unity wraps the text to the given width when wordWrap is set. Here the width is ignored,
        /// and the height is always one line plus vertical padding.
        /// </summary>
        public float CalcHeight(GUIContent content, float width) { return CalcSize(content).y; }

        /// <summary>
        /// Unity looks the name up in the current GUI.skin and logs an error when no style has it.
        /// Here a new default style with that name is made, so no setting from the skin carries
        /// over.
        /// </summary>
        public static implicit operator GUIStyle(string str) { return new GUIStyle { name = str }; }
    }

    public sealed class GUIContent
    {
        public GUIContent() { text = ""; tooltip = ""; }
        public GUIContent(string text) : this() { this.text = text; }
        public GUIContent(Texture image) : this() { this.image = image; }
        public GUIContent(string text, Texture image) : this(text) { this.image = image; }
        public GUIContent(string text, string tooltip) : this(text) { this.tooltip = tooltip; }
        public GUIContent(string text, Texture image, string tooltip) : this(text, image) { this.tooltip = tooltip; }
        public GUIContent(GUIContent src) : this() { if (src != null) { text = src.text; image = src.image; tooltip = src.tooltip; } }
        public static GUIContent none { get { return new GUIContent(""); } }
        public string text { get; set; }
        public Texture image { get; set; }
        public string tooltip { get; set; }
    }

    public sealed class GUISkin : Object
    {
        public GUISkin()
        {
            box = new GUIStyle(); label = new GUIStyle(); textField = new GUIStyle(); textArea = new GUIStyle();
            button = new GUIStyle(); toggle = new GUIStyle(); window = new GUIStyle(); scrollView = new GUIStyle();
            horizontalSlider = new GUIStyle(); horizontalSliderThumb = new GUIStyle();
            verticalSlider = new GUIStyle(); verticalSliderThumb = new GUIStyle();
            horizontalScrollbar = new GUIStyle(); verticalScrollbar = new GUIStyle();
        }
        public Font font { get; set; }
        public GUIStyle box { get; set; }
        public GUIStyle label { get; set; }
        public GUIStyle textField { get; set; }
        public GUIStyle textArea { get; set; }
        public GUIStyle button { get; set; }
        public GUIStyle toggle { get; set; }
        public GUIStyle window { get; set; }
        public GUIStyle scrollView { get; set; }
        public GUIStyle horizontalSlider { get; set; }
        public GUIStyle horizontalSliderThumb { get; set; }
        public GUIStyle verticalSlider { get; set; }
        public GUIStyle verticalSliderThumb { get; set; }
        public GUIStyle horizontalScrollbar { get; set; }
        public GUIStyle verticalScrollbar { get; set; }
        public GUIStyle[] customStyles { get; set; }
        /// <summary>
        /// Unity returns the skin's style of that name, logging an error if there is none, and its
        /// FindStyle returns null when the style is missing. Here both make a fresh default style
        /// and never give null.
        /// </summary>
        public GUIStyle GetStyle(string styleName) { return new GUIStyle { name = styleName }; }
        public GUIStyle FindStyle(string styleName) { return GetStyle(styleName); }
    }

    public static class GUI
    {
        static GUISkin s_skin;
        public delegate void WindowFunction(int id);

        public static GUISkin skin { get { return s_skin ?? (s_skin = new GUISkin()); } set { s_skin = value; } }
        public static Color color { get; set; }
        public static Color backgroundColor { get; set; }
        public static Color contentColor { get; set; }
        public static bool enabled { get; set; }
        public static bool changed { get; set; }
        public static int depth { get; set; }
        public static Matrix4x4 matrix { get; set; }
        public static string tooltip { get; set; }

        static GUI()
        {
            color = Color.white; backgroundColor = Color.white; contentColor = Color.white; enabled = true;
            matrix = Matrix4x4.identity; tooltip = "";
        }

        public static void Label(Rect position, string text) { GUIHost.Draw("label", text); }
        public static void Label(Rect position, Texture image) { }
        public static void Label(Rect position, GUIContent content) { GUIHost.Draw("label", content.text); }
        public static void Label(Rect position, string text, GUIStyle style) { GUIHost.Draw("label", text); }
        public static void Label(Rect position, GUIContent content, GUIStyle style) { GUIHost.Draw("label", content.text); }
        public static void Box(Rect position, string text) { GUIHost.Draw("box", text); }
        public static void Box(Rect position, Texture image) { }
        public static void Box(Rect position, GUIContent content) { GUIHost.Draw("box", content.text); }
        public static void Box(Rect position, string text, GUIStyle style) { GUIHost.Draw("box", text); }
        public static void DrawTexture(Rect position, Texture image) { }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) { }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { }
        public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords) { }
        public static bool Button(Rect position, string text) { return GUIHost.Button(text); }
        public static bool Button(Rect position, Texture image) { return false; }
        public static bool Button(Rect position, GUIContent content) { return GUIHost.Button(content.text); }
        public static bool Button(Rect position, string text, GUIStyle style) { return GUIHost.Button(text); }
        public static bool Button(Rect position, Texture image, GUIStyle style) { return false; }
        public static bool Button(Rect position, GUIContent content, GUIStyle style) { return GUIHost.Button(content.text); }
        public static bool RepeatButton(Rect position, string text) { return GUIHost.Button(text); }
        public static string TextField(Rect position, string text) { GUIHost.Draw("field", text); return text; }
        public static string TextField(Rect position, string text, int maxLength) { GUIHost.Draw("field", text); return text; }
        public static string TextField(Rect position, string text, GUIStyle style) { GUIHost.Draw("field", text); return text; }
        public static string TextArea(Rect position, string text) { GUIHost.Draw("field", text); return text; }
        public static string PasswordField(Rect position, string password, char maskChar) { return password; }
        /// <summary>
        /// Unity flips the value when the toggle is clicked. These toggles, toolbars, selection
        /// grids, sliders and scrollbars just return what they were given.
        /// </summary>
        public static bool Toggle(Rect position, bool value, string text) { return value; }
        public static bool Toggle(Rect position, bool value, GUIContent content) { return value; }
        public static int Toolbar(Rect position, int selected, string[] texts) { return selected; }
        public static int SelectionGrid(Rect position, int selected, string[] texts, int xCount) { return selected; }
        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue) { return value; }
        public static float VerticalSlider(Rect position, float value, float topValue, float bottomValue) { return value; }
        public static float HorizontalScrollbar(Rect position, float value, float size, float leftValue, float rightValue) { return value; }
        public static float VerticalScrollbar(Rect position, float value, float size, float topValue, float bottomValue) { return value; }
        public static void BeginGroup(Rect position) { }
        public static void BeginGroup(Rect position, GUIStyle style) { }
        public static void EndGroup() { }
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) { return scrollPosition; }
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical) { return scrollPosition; }
        public static void EndScrollView() { }
        public static void EndScrollView(bool handleScrollWheel) { }
        /// <summary>
        /// Unity calls func to draw the window's contents, but here it is never called. Nothing
        /// drawn inside a window reaches GUIHost.Drawn, and the rectangle comes back unchanged.
        /// </summary>
        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text) { return clientRect; }
        public static Rect Window(int id, Rect clientRect, WindowFunction func, GUIContent content) { return clientRect; }
        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style) { return clientRect; }
        public static void DragWindow() { }
        public static void DragWindow(Rect position) { }
        public static void FocusControl(string name) { }
        public static void SetNextControlName(string name) { }
        public static string GetNameOfFocusedControl() { return ""; }
    }

    /// <summary>The host's side of the immediate-mode GUI (not an engine type): what OnGUI drew in the
    /// last frame, and the button the host presses (the next one drawn with that text returns true).</summary>
    public static class GUIHost
    {
        static readonly List<string> s_drawn = new List<string>();
        static int s_frame = -1;

        /// <summary>The text of the button to press; null again once a button of that text was drawn.</summary>
        public static string Press;

        /// <summary>What OnGUI drew in the last frame, one line each, e.g. button "Quit".</summary>
        public static IList<string> Drawn
        {
            get { return s_frame == Time.frameCount ? s_drawn.AsReadOnly() : new List<string>().AsReadOnly(); }
        }

        internal static void Draw(string kind, string text)
        {
            if (s_frame != Time.frameCount) { s_frame = Time.frameCount; s_drawn.Clear(); }
            s_drawn.Add(kind + " \"" + (text ?? "").Replace("\n", "\\n") + "\"");
        }

        internal static bool Button(string text)
        {
            Draw("button", text);
            if (Press == null || Press != text) return false;
            Press = null;
            return true;
        }
    }

    public sealed class GUILayoutOption
    {
        internal GUILayoutOption() { }
    }

    public static class GUILayout
    {
        /// <summary>
        /// In Unity these options set the size of the control they are passed to. Here they carry
        /// no value and GUILayout ignores them, as it does the Begin and End groups below.
        /// </summary>
        public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
        public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
        public static GUILayoutOption MinWidth(float minWidth) { return new GUILayoutOption(); }
        public static GUILayoutOption MaxWidth(float maxWidth) { return new GUILayoutOption(); }
        public static GUILayoutOption MinHeight(float minHeight) { return new GUILayoutOption(); }
        public static GUILayoutOption MaxHeight(float maxHeight) { return new GUILayoutOption(); }
        public static GUILayoutOption ExpandWidth(bool expand) { return new GUILayoutOption(); }
        public static GUILayoutOption ExpandHeight(bool expand) { return new GUILayoutOption(); }

        public static void Label(string text, params GUILayoutOption[] options) { GUIHost.Draw("label", text); }
        public static void Label(Texture image, params GUILayoutOption[] options) { }
        public static void Label(GUIContent content, params GUILayoutOption[] options) { GUIHost.Draw("label", content.text); }
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { GUIHost.Draw("label", text); }
        public static void Box(string text, params GUILayoutOption[] options) { GUIHost.Draw("box", text); }
        public static void Box(GUIContent content, params GUILayoutOption[] options) { GUIHost.Draw("box", content.text); }
        public static bool Button(string text, params GUILayoutOption[] options) { return GUIHost.Button(text); }
        public static bool Button(Texture image, params GUILayoutOption[] options) { return false; }
        public static bool Button(GUIContent content, params GUILayoutOption[] options) { return GUIHost.Button(content.text); }
        public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) { return GUIHost.Button(text); }
        public static bool RepeatButton(string text, params GUILayoutOption[] options) { return GUIHost.Button(text); }
        public static string TextField(string text, params GUILayoutOption[] options) { GUIHost.Draw("field", text); return text; }
        public static string TextField(string text, int maxLength, params GUILayoutOption[] options) { GUIHost.Draw("field", text); return text; }
        public static string TextArea(string text, params GUILayoutOption[] options) { GUIHost.Draw("field", text); return text; }
        public static bool Toggle(bool value, string text, params GUILayoutOption[] options) { return value; }
        public static int Toolbar(int selected, string[] texts, params GUILayoutOption[] options) { return selected; }
        public static int SelectionGrid(int selected, string[] texts, int xCount, params GUILayoutOption[] options) { return selected; }
        public static float HorizontalSlider(float value, float leftValue, float rightValue, params GUILayoutOption[] options) { return value; }
        public static void Space(float pixels) { }
        public static void FlexibleSpace() { }
        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
        public static void BeginVertical(params GUILayoutOption[] options) { }
        public static void BeginVertical(GUIStyle style, params GUILayoutOption[] options) { }
        public static void EndVertical() { }
        public static void BeginArea(Rect screenRect) { }
        public static void BeginArea(Rect screenRect, string text) { }
        public static void BeginArea(Rect screenRect, GUIStyle style) { }
        public static void EndArea() { }
        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
        public static Vector2 BeginScrollView(Vector2 scrollPosition, GUIStyle style, params GUILayoutOption[] options) { return scrollPosition; }
        public static Vector2 BeginScrollView(Vector2 scrollPosition, bool alwaysShowHorizontal, bool alwaysShowVertical, params GUILayoutOption[] options) { return scrollPosition; }
        public static void EndScrollView() { }
        public static Rect Window(int id, Rect screenRect, GUI.WindowFunction func, string text, params GUILayoutOption[] options) { return screenRect; }
    }

    public static class GUIUtility
    {
        public static int hotControl { get; set; }
        public static int keyboardControl { get; set; }
        public static string systemCopyBuffer { get; set; }
        public static Vector2 GUIToScreenPoint(Vector2 guiPoint) { return guiPoint; }
        public static Vector2 ScreenToGUIPoint(Vector2 screenPoint) { return screenPoint; }
        /// <summary>
        /// Unity hands out a distinct ID for each control, but here every call gives 0.
        /// </summary>
        public static int GetControlID(FocusType focus) { return 0; }
        /// <summary>
        /// Unity's ExitGUI throws ExitGUIException to leave OnGUI at once. Here it simply returns,
        /// and the calling code goes on.
        /// </summary>
        public static void ExitGUI() { }
    }

    public enum FocusType { Native, Keyboard, Passive }

    public class GUIElement : Behaviour
    {
        /// <summary>
        /// Unity tests the point against the element's screen rectangle. Here there is never a hit,
        /// and the screen rectangle is always empty.
        /// </summary>
        public bool HitTest(Vector3 screenPosition) { return false; }
        public bool HitTest(Vector3 screenPosition, Camera camera) { return false; }
        public Rect GetScreenRect() { return new Rect(0f, 0f, 0f, 0f); }
        public Rect GetScreenRect(Camera camera) { return new Rect(0f, 0f, 0f, 0f); }
    }

    public sealed class GUIText : GUIElement
    {
        public GUIText() { text = ""; color = Color.white; }
        public string text { get; set; }
        public Material material { get; set; }
        public Font font { get; set; }
        public int fontSize { get; set; }
        public FontStyle fontStyle { get; set; }
        public Vector2 pixelOffset { get; set; }
        public TextAnchor anchor { get; set; }
        public TextAlignment alignment { get; set; }
        public float lineSpacing { get; set; }
        public float tabSize { get; set; }
        public bool richText { get; set; }
        public Color color { get; set; }
    }

    public sealed class GUITexture : GUIElement
    {
        public GUITexture() { color = Color.gray; }
        public Color color { get; set; }
        public Texture texture { get; set; }
        public Rect pixelInset { get; set; }
        public RectOffset border { get; set; }
    }

    public sealed class GUILayer : Behaviour
    {
        /// <summary>
        /// Unity returns the GUIText or GUITexture under the point, but this stub always gives
        /// null.
        /// </summary>
        public GUIElement HitTest(Vector3 screenPosition) { return null; }
    }
}
