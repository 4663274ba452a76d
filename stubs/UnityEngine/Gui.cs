// Stand-in for the Unity engine's immediate-mode GUI (GUI, GUIUtility, GUIStyle, GUISkin,
// ScaleMode), its GUIText and GUITexture elements and the assets and components they show
// (Texture, Texture2D, Sprite, Material, Renderer, Camera). Nothing is rendered: GUI calls record
// what they draw in Host.Drawn and answer this frame's click or tap.
namespace UnityEngine
{
    public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

    public static class GUI
    {
        public delegate void WindowFunction(int id);

        // The open window's corner and the rotation set for the current OnGUI call.
        internal static Vector2 origin;
        internal static float angle;

        public static int depth { get; set; }

        static bool Clicked(Rect position) => Host.click is Vector2 click && position.Holds(click - origin);

        public static bool Button(Rect position, string text) => Button(position, text, null);

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Host.Draw("Button", position, text);
            return Clicked(position);
        }

        public static void Label(Rect position, string text, GUIStyle style) => Host.Draw("Label", position, text);

        public static void Box(Rect position, Texture image) => Host.Draw("Box", position, image?.name);

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) =>
            Host.Draw("Texture", position, image?.name);

        // A click on the slider sets the value its x stands for.
        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
        {
            if (Clicked(position))
                value = leftValue + (Host.click.Value.x - origin.x - position.x) / position.width * (rightValue - leftValue);
            Host.Draw("Slider", position, value.ToString("F1"));
            return value;
        }

        // Runs the window's function with positions and the click in window space.
        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
        {
            Host.Draw("Window", clientRect, text);
            var outer = origin;
            origin += new Vector2(clientRect.x, clientRect.y);
            func(id);
            origin = outer;
            return clientRect;
        }
    }

    public static class GUIUtility
    {
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint) => GUI.angle += angle;
    }

    public sealed class GUIStyle
    {
        public int fontSize { get; set; }
        public RectOffset padding { get; set; } = new RectOffset();
    }

    public sealed class GUISkin : Object
    {
        public GUIStyle label { get; set; } = new GUIStyle();
        public GUIStyle button { get; set; } = new GUIStyle();
        public GUIStyle window { get; set; } = new GUIStyle();
    }

    public class GUIElement : Behaviour
    {
        public virtual bool HitTest(Vector3 screenPosition) => false;

        internal bool Inside(Vector3 point, float x, float y, float width, float height) =>
            new Rect(x, y, width, height).Holds(point);
    }

    // Its rect is its position in screen fractions times the screen, plus its pixelInset.
    public sealed class GUITexture : GUIElement
    {
        public Texture texture { get; set; }
        public Rect pixelInset { get; set; }

        public override bool HitTest(Vector3 screenPosition)
        {
            var at = transform.position;
            var inset = pixelInset;
            return Inside(screenPosition, at.x * Screen.width + inset.x, at.y * Screen.height + inset.y, inset.width, inset.height);
        }
    }

    // Its rect is a plain box hanging from its position (Unity's upper-left anchor): fontSize high
    // (16 when unset) and half that wide for each character of its text.
    public sealed class GUIText : GUIElement
    {
        public string text { get; set; } = "";
        public int fontSize { get; set; }
        public Material material { get; set; } = new Material();

        public override bool HitTest(Vector3 screenPosition)
        {
            var at = transform.position;
            float size = fontSize > 0 ? fontSize : 16;
            return Inside(screenPosition, at.x * Screen.width, at.y * Screen.height - size, (text ?? "").Length * size / 2, size);
        }
    }

    public class Texture : Object
    {
        public int width { get; }
        public int height { get; }

        internal Texture(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height) : base(width, height) { }
    }

    public sealed class Sprite : Object
    {
    }

    public sealed class Material : Object
    {
        public Color color { get; set; } = new Color(1, 1, 1);
        public Texture mainTexture { get; set; }
    }

    public sealed class Renderer : Component
    {
        public Material material { get; set; } = new Material();
    }

    public sealed class Camera : Behaviour
    {
        // The first active camera tagged "MainCamera".
        public static Camera main => Host.MainCamera();
    }
}
