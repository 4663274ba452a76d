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
        Image targetImage;

        // The Image on the same object unless one is set.
        public Image image
        {
            get => targetImage ? targetImage : (Image)GetComponent(typeof(Image));
            set => targetImage = value;
        }
    }

    public sealed class Button : Selectable
    {
    }
}
