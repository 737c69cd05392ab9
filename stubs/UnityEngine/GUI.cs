// Stand-in for the Unity engine's immediate-mode GUI: what a frame's OnGUI draws is kept as that frame's screen.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUIStyleState
    {
        public Color textColor = Color.white;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public TextAnchor alignment;
        public int fontSize;
        public FontStyle fontStyle;
        public GUIStyle() { }
        public GUIStyle(GUIStyle other)
        {
            normal.textColor = other.normal.textColor;
            alignment = other.alignment;
            fontSize = other.fontSize;
            fontStyle = other.fontStyle;
        }
    }

    public class GUISkin
    {
        public GUIStyle label = new GUIStyle();
        public GUIStyle GetStyle(string name) => label;
    }

    public static class GUI
    {
        public delegate void WindowFunction(int id);

        /// <summary>One thing drawn on the screen this frame.</summary>
        public struct Drawn
        {
            public string text;
            public Rect rect;
            public Color color;
            public override string ToString() => text;
        }

        /// <summary>What the last frame's OnGUI drew, in screen rects: what a person sees.</summary>
        public static readonly List<Drawn> screen = new List<Drawn>();
        static Vector2 offset;

        public static Color color = Color.white;
        public static Color backgroundColor = Color.white;
        public static GUISkin skin { get; } = new GUISkin();

        static Rect Place(Rect r) => new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height);

        public static void Label(Rect position, string text) => Label(position, text, skin.label);

        public static void Label(Rect position, string text, GUIStyle style) =>
            screen.Add(new Drawn { text = text, rect = Place(position), color = color });

        public static bool Button(Rect position, string text)
        {
            var r = Place(position);
            screen.Add(new Drawn { text = text, rect = r, color = color });
            var m = Input.mousePosition;
            return Input.GetMouseButtonDown(0) && r.Contains(new Vector2(m.x, Screen.height - m.y));
        }

        public static Rect ModalWindow(int id, Rect clientRect, WindowFunction func, string text)
        {
            screen.Add(new Drawn { text = text, rect = clientRect, color = color });
            var old = offset;
            offset = new Vector2(clientRect.x, clientRect.y);
            try { func(id); } finally { offset = old; }
            return clientRect;
        }

        internal static void BeginFrame() { screen.Clear(); offset = default; color = Color.white; }
    }
}
