// Stand-in for Unity's uGUI (UnityEngine.UI): Button with its image, Image with its sprite and Text
// with its text. The objects that carry them get a RectTransform.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
    }

    public sealed class Image : Graphic
    {
        public Sprite sprite { get; set; }
    }

    public sealed class Text : Graphic
    {
        public string text { get; set; } = "";
    }

    public class Selectable : Behaviour
    {
        // The Image on the same object.
        public Image image => (Image)GetComponent(typeof(Image));
    }

    public sealed class Button : Selectable
    {
    }
}
