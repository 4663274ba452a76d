using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in engine is one process-wide host, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds the objects a scene would hold, with the values its inspector would set, and plays the
// host's part: level loads, touches, clicks and keys.
static class Scene
{
    public static T Add<T>(this GameObject g) where T : Component => (T)g.AddComponent(typeof(T));
    public static T Get<T>(this GameObject g) where T : Component => (T)g.GetComponent(typeof(T));
    public static T Get<T>(this Component c) where T : Component => (T)c.GetComponent(typeof(T));

    // An object carrying one script whose unset fields are filled as the inspector would fill them.
    public static T Script<T>(string name) where T : Component => Fill(new GameObject(name).Add<T>());

    public static void Level(string name, Action build = null) => Host.AddLevel(name, build ?? (() => { }));

    static int built;

    // Builds a scene of its own and loads it.
    public static void Build(Action build)
    {
        Level("Built" + ++built, build);
        Load("Built" + built);
    }

    public static void Load(string name)
    {
        Application.LoadLevel(name);
        Host.Frame();
    }

    public static string Loaded => Host.Loads.LastOrDefault();

    public static int Count(string name) => Host.Objects.Count(g => g.name == name);

    public static void Press(string key)
    {
        Host.PressKey(key);
        Host.Frame();
    }

    // A finger down for one frame, then lifted for one.
    public static void Touch(Vector2 position, TouchPhase phase = TouchPhase.Began)
    {
        Host.Touches.Clear();
        Host.Touches.Add(new Touch { position = position, phase = phase });
        Host.Frame();
        Host.Touches.Clear();
        Host.Frame();
    }

    public static void Tap(GUIElement element, TouchPhase phase = TouchPhase.Began) => Touch(Centre(element), phase);

    public static Vector2 Centre(GUIElement element)
    {
        var at = element.transform.position;
        if (element is GUITexture t)
            return new Vector2(at.x * Screen.width + t.pixelInset.x + t.pixelInset.width / 2, at.y * Screen.height + t.pixelInset.y + t.pixelInset.height / 2);
        return new Vector2(at.x * Screen.width + 4, at.y * Screen.height - 4);
    }

    // The middle of what the last frame drew with this text, in GUI space.
    public static Vector2 Middle(string content)
    {
        var r = Host.Drawn.Last(d => d.Content == content).Rect;
        return new Vector2(r.x + r.width / 2, r.y + r.height / 2);
    }

    // Clicks the middle of what the last frame drew with this text.
    public static void Click(string content)
    {
        var at = Middle(content);
        Host.Click(at.x, at.y);
        Host.Frame();
    }

    public static bool Drew(string content) => Host.Drawn.Any(d => d.Content == content);

    public static Collider Line(string name, string layer = "Default")
    {
        var line = new GameObject(name) { layer = LayerMask.NameToLayer(layer) };
        return line.Add<Collider>();
    }

    // The music player and the loading overlay, as MenuMain holds them.
    public static void Persistent()
    {
        var jukeBox = new GameObject("JukeBox");
        jukeBox.Add<AudioSource>();
        jukeBox.Add<JukeBoxScript>();
        var canvas = new GameObject("LoadingScreen");
        new GameObject("ImgLoadingScreen").transform.parent = canvas.transform;
        canvas.Add<LoadingScreen>();
    }

    public static bool Overlay => LoadingScreen.Instance.LoadingScreenImage.activeSelf;
    public static bool Music => JukeBoxScript.audioSource.isPlaying;

    public static WheelCollider Wheel(GameObject body)
    {
        var wheel = new GameObject("Wheel").Add<WheelCollider>();
        wheel.transform.parent = body.transform;
        return wheel;
    }

    // The older cars' "Car": a body with four wheels and CarScript.
    public static CarScript Car()
    {
        var car = new GameObject("Car");
        car.Add<Rigidbody>();
        var script = car.Add<CarScript>();
        script.FrontLeftWheel = Wheel(car);
        script.FrontRightWheel = Wheel(car);
        script.RearLeftWheel = Wheel(car);
        script.RearRightWheel = Wheel(car);
        return script;
    }

    public static Button Button(string name)
    {
        var g = new GameObject(name);
        g.Add<Image>();
        return g.Add<Button>();
    }

    static int slot;

    // GUI elements go to their own places on a grid; objects start inactive, as dialogs do.
    public static T Fill<T>(T script) where T : Component
    {
        slot = 0;
        foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (field.GetValue(script) != null)
                continue;
            var type = field.FieldType;
            object value =
                type == typeof(GUITexture) ? Element<GUITexture>(field.Name) :
                type == typeof(GUIText) ? Element<GUIText>(field.Name) :
                type == typeof(Button) ? Button(field.Name) :
                type == typeof(Text) ? new GameObject(field.Name).Add<Text>() :
                type == typeof(Texture) || type == typeof(Texture2D) ? new Texture2D(64, 32) { name = field.Name } :
                type == typeof(Sprite) ? new Sprite { name = field.Name } :
                type == typeof(AudioClip) ? new AudioClip { name = field.Name } :
                type == typeof(GUISkin) ? new GUISkin() :
                type == typeof(GameObject) ? Inactive(field.Name) : null;
            if (value != null)
                field.SetValue(script, value);
        }
        return script;
    }

    static GameObject Inactive(string name)
    {
        var g = new GameObject(name);
        g.SetActive(false);
        return g;
    }

    static T Element<T>(string name) where T : GUIElement
    {
        var element = new GameObject(name).Add<T>();
        element.transform.position = new Vector3(0.05f + 0.25f * (slot % 4), 0.06f + 0.08f * (slot / 4), 0);
        slot++;
        if (element is GUITexture texture)
            texture.pixelInset = new Rect(-15, -15, 30, 30);
        if (element is GUIText text)
        {
            text.text = "Text";
            text.fontSize = 16;
        }
        return element;
    }
}
