// Stand-in for Unity's immediate-mode GUI, Screen and Input: controls are recorded in Engine.Drawn
// instead of drawn, and buttons answer the host's clicks and holds (Engine.Click, Engine.Hold).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { None = 0, Escape = 27 }

    public enum ScreenOrientation { Unknown = 0, LandscapeLeft = 3, LandscapeRight = 4 }

    public class GUISkin : Object { }

    /// <summary>One control drawn in the last frame, at its place on the screen.</summary>
    public record Control(string Kind, string Text, Rect Rect);

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
        public static ScreenOrientation orientation;
    }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Engine.keys.Contains(key);
    }

    public static class GUI
    {
        public static GUISkin skin;
        private static Vector2 offset;
        private static readonly Stack<Vector2> offsets = new Stack<Vector2>();
        internal static bool repeatAnswered;

        /// <summary>True for the first button, in call order, that holds the pending click.</summary>
        public static bool Button(Rect position, string text)
        {
            Rect place = Draw("Button", text, position);
            if (Engine.click is Vector2 click && place.Contains(click))
            {
                Engine.click = null;
                return true;
            }
            return false;
        }

        /// <summary>True while the pointer is held on it, once a pass: the next call is a new control.</summary>
        public static bool RepeatButton(Rect position, string text)
        {
            Rect place = Draw("RepeatButton", text, position);
            if (repeatAnswered || !(Engine.held is Vector2 held && place.Contains(held))) return false;
            repeatAnswered = true;
            return true;
        }

        public static void Box(Rect position, string text) => Draw("Box", text, position);
        public static void Label(Rect position, string text) => Draw("Label", text, position);
        public static void DrawTexture(Rect position, Texture image) => Draw("Texture", image?.name ?? string.Empty, position);

        /// <summary>Controls up to EndScrollView are placed relative to the view, less the scroll.</summary>
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical)
        {
            offsets.Push(offset);
            offset = offset + new Vector2(position.x, position.y) - scrollPosition;
            return scrollPosition;
        }

        public static void EndScrollView() => offset = offsets.Pop();

        internal static void Reset()
        {
            offset = Vector2.zero;
            offsets.Clear();
            repeatAnswered = false;
        }

        private static Rect Draw(string kind, string text, Rect position)
        {
            var place = new Rect(position.x + offset.x, position.y + offset.y, position.width, position.height);
            Engine.Drawn.Add(new Control(kind, text, place));
            return place;
        }
    }
}
