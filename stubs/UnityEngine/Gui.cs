// Stand-in for Unity: input that the host sets for one frame, the immediate-mode GUI recorded for the host
// to print, and the uGUI Image and Text components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { None = 0, Escape = 27 }
    public enum TouchPhase { Began, Moved }

    public struct Touch
    {
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
    }

    public static class Input
    {
        static bool held;
        static Vector2 axes;
        static Touch[] touches = new Touch[0];
        static KeyCode key;
        internal static Vector2? click;

        public static Vector3 mousePosition;
        public static bool GetMouseButton(int button) { return button == 0 && held; }
        public static float GetAxis(string axisName) { return axisName == "Mouse X" ? axes.x : axisName == "Mouse Y" ? axes.y : 0; }
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && Input.key == key; }

        // stand-in, for the host: a touch and a mouse click at a screen point (origin bottom-left) for the next frame
        public static void Tap(float x, float y)
        {
            mousePosition = new Vector3(x, y, 0);
            held = true;
            click = new Vector2(x, y);
            touches = new[] { new Touch { position = click.Value, phase = TouchPhase.Began } };
        }

        // stand-in, for the host: a touch at the screen's centre that moves by dx, dy in the next frame
        public static void Drag(float dx, float dy)
        {
            Vector2 centre = new Vector2(Screen.width / 2f, Screen.height / 2f);
            mousePosition = centre;
            held = true;
            axes = new Vector2(dx, dy);
            touches = new[] { new Touch { position = centre, deltaPosition = axes, phase = TouchPhase.Moved } };
        }

        // stand-in, for the host: a key that goes down in the next frame
        public static void Press(KeyCode k) { key = k; }

        internal static void Clear()
        {
            held = false;
            axes = Vector2.zero;
            touches = new Touch[0];
            key = KeyCode.None;
            click = null;
        }
    }

    public enum ScaleMode { StretchToFill }

    public class GUIStyleState
    {
        public Texture2D background;
    }

    [Serializable]
    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
        public int fontSize;
        public float fixedWidth, fixedHeight;
    }

    public class GUISkin : Object
    {
        public GUIStyle[] customStyles = new GUIStyle[0];
        public GUIStyle horizontalSlider = new GUIStyle(), horizontalSliderThumb = new GUIStyle();
    }

    public class GUIText : Behaviour
    {
        public string text;
    }

    public static class GUI
    {
        // stand-in, for the host: what OnGUI drew in the last frame
        public struct Drawn
        {
            public string kind, what;
            public Rect rect;
            public override string ToString() { return kind + " " + what + " " + rect; }
        }

        public static readonly List<Drawn> drawn = new List<Drawn>();
        public static GUISkin skin;

        public static bool Button(Rect position, string text) { return Button(position, text, null); }

        // true in the frame of a click or touch inside it (GUI coordinates: origin top-left); a click is used once
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Texture2D image = style == null ? null : style.normal.background;
            drawn.Add(new Drawn { kind = "button", what = text != "" ? text : image == null ? "" : image.name, rect = position });
            if (Input.click == null || !position.Contains(new Vector2(Input.click.Value.x, Screen.height - Input.click.Value.y))) return false;
            Input.click = null;
            return true;
        }

        public static void DrawTexture(Rect position, Texture image) { DrawTexture(position, image, ScaleMode.StretchToFill); }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode)
        {
            drawn.Add(new Drawn { kind = "texture", what = image == null ? "" : image.name, rect = position });
        }

        public static void Label(Rect position, string text, GUIStyle style) { drawn.Add(new Drawn { kind = "label", what = text, rect = position }); }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }
}
