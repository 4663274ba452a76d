// Plays the host's part for one play-through of the current front end on the stand-in engine: it
// registers the levels, builds each from the scripts as its scene would hold it, plays them as a
// player would and prints what each screen shows.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    static UIManagerMenuMain menu;
    static UIManagerUpgradeParts shop;
    static UIManagerSelectStage select;
    static UIManagerResults results;
    static Car4WheelScript truck;
    static Collider startLine, finishLine;

    static void Main()
    {
        // Levels are registered in build order, so each one's index is its place here (MenuMain is
        // 0, Results is 4); Host.LevelIndex finds a level by name.
        Host.AddLevel("MenuMain", BuildMenuMain);
        Host.AddLevel("UpgradeParts", () => shop = Script<UIManagerUpgradeParts>("UIManager"));
        Host.AddLevel("SelectStage", BuildSelectStage);
        Host.AddLevel("Stage1", BuildStage1);
        Host.AddLevel("Results", BuildResults);

        // Host.Frame builds a pending level first, wakes its components once the build returns and
        // sends Start in that same frame, which is why each request below is followed by a Frame
        // before its screen is read.
        Application.LoadLevel("MenuMain");
        Host.Frame();
        Show("Main menu");
        Console.WriteLine($"  music: {(JukeBoxScript.audioSource.isPlaying ? "playing" : "paused")}");
        // Script starts every GameObject field hidden, so the cookie dialog is open here only if
        // the menu's own code showed it.
        if (menu.DialogCookie.activeSelf)
        {
            Console.WriteLine("  Cookie OK");
            menu.CookieOk();
        }
        Console.WriteLine("  Play");
        menu.Play();
        Host.Frame();

        Show("Upgrade shop");
        Console.WriteLine("  Buy engine");
        shop.ButtonBuyEngine();
        Console.WriteLine($"  TextEngine3: {shop.TextEngine3.text.Trim()}");
        Console.WriteLine("  Continue");
        shop.Continue();
        Host.Frame();

        Show("Stage select");
        Console.WriteLine("  Stage 1, level 1");
        select.ButtonsStage1Manager(1);
        Host.Frame();

        Show("Stage 1");
        // Host.Instantiate names each copy after its source plus "(Clone)", and Host.Prefab
        // objects stay out of the scene, so this lists only the copies the stage's scripts placed
        // in it.
        Console.WriteLine($"  cargo on board: {string.Join(", ", Host.Objects.Where(g => g.name.EndsWith("(Clone)")).Select(g => g.name))}");
        Console.WriteLine("  hold w, the wheels turning at 150 rpm");
        Host.Keys.Add("w");
        foreach (var wheel in truck.WheelColliders)
            wheel.rpm = 150;
        // Runs frames until Time.time has moved one second on, so the held key reaches the truck's
        // updates many times before the torque is read.
        Host.Run(1);
        Console.WriteLine($"  motor torque on each wheel: {truck.FrontLeftWheel.motorTorque:F1}");
        Console.WriteLine("  cross the start line");
        // Trigger sends OnTriggerEnter, with the start line's collider, to every awoken component
        // on the truck's object, enabled or not.
        Host.Trigger(truck.gameObject, startLine);
        Host.Run(20);
        Console.WriteLine($"  txtStageTime: {((Text)GameObject.Find("txtStageTime").GetComponent(typeof(Text))).text}");
        Console.WriteLine("  cross the finish line");
        Host.Trigger(truck.gameObject, finishLine);
        // Keys holds w until it is cleared, unlike Host.PressKey, which lasts one frame.
        Host.Keys.Clear();
        Host.Run(3.1f);

        Show("Results");
        Console.WriteLine("  Continue");
        results.Continue();
        Host.Frame();

        Show("Upgrade shop");
        Console.WriteLine($"Coins saved: {PlayerPrefs.GetInt("PlayerCoins", 0)}");
    }

    // Prints the level loaded, the texts shown and the dialogs open.
    static void Show(string screen)
    {
        // Host.Loads records every level built, so its last entry is the level on screen.
        Console.WriteLine($"[{Host.Loads.Last()}] {screen}");
        foreach (var g in Host.Objects)
        {
            if (g.GetComponent(typeof(Text)) is Text text && text.text != "")
                Console.WriteLine($"  {g.name}: {text.text}");
            // This checks activeSelf, so a dialog under an inactive parent would still be reported
            // open.
            if (g.name.StartsWith("Dialog") && g.activeSelf)
                Console.WriteLine($"  {g.name} is open");
        }
        // Prints the name of the sprite each stage-1 button's image holds; the sprites
        // BuildSelectStage makes are named Level1 to Level7 and Lock.
        if (Host.Loads.Last() == "SelectStage")
            Console.WriteLine($"  stage 1 levels: {string.Join(" ", select.ListOfStage1Buttons.Select(b => b.image.sprite.name))}");
    }

    static T Add<T>(GameObject g) where T : Component => (T)g.AddComponent(typeof(T));

    /// <summary>
    /// The Image goes on first because Selectable.image looks for the Image on the button's own
    /// object.
    /// </summary>
    static Button Button(string name)
    {
        var g = new GameObject(name);
        Add<Image>(g);
        return Add<Button>(g);
    }

    // One object with the script, its buttons, texts, sprites and dialogs set as the inspector sets
    // them; dialogs start hidden.
    static T Script<T>(string name) where T : Component
    {
        // Reflection yields each public instance field of the script; a field of any other type,
        // such as a list or a number, keeps whatever the script gives it.
        var script = Add<T>(new GameObject(name));
        foreach (var field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            object value = field.FieldType == typeof(Button) ? Button(field.Name)
                : field.FieldType == typeof(Text) ? Add<Text>(new GameObject(field.Name))
                : field.FieldType == typeof(Sprite) ? new Sprite { name = field.Name }
                : field.FieldType == typeof(GameObject) ? new GameObject(field.Name) : null;
            // Every GameObject field is set inactive, whatever its name. Script is only called
            // inside a level build, where Awake waits until the build returns, so each script
            // wakes with these fields already filled.
            if (value is GameObject dialog)
                dialog.SetActive(false);
            if (value != null)
                field.SetValue(script, value);
        }
        return script;
    }

    static void BuildMenuMain()
    {
        var jukeBox = new GameObject("JukeBox");
        Add<AudioSource>(jukeBox);
        Add<JukeBoxScript>(jukeBox);
        var canvas = new GameObject("LoadingScreen");
        new GameObject("ImgLoadingScreen").transform.parent = canvas.transform;
        Add<LoadingScreen>(canvas);
        menu = Script<UIManagerMenuMain>("UIManager");
    }

    static void BuildSelectStage()
    {
        select = Script<UIManagerSelectStage>("UIManager");
        // Range(1, 7) yields 1 through 7: seven buttons per stage and seven Level sprites, with
        // Lock appended as the eighth sprite, at index 7.
        var levels = Enumerable.Range(1, 7).ToList();
        select.ListOfStage1Buttons = levels.Select(n => Button("Stage1Level" + n)).ToList();
        select.ListOfStage2Buttons = levels.Select(n => Button("Stage2Level" + n)).ToList();
        select.ListOfStage3Buttons = levels.Select(n => Button("Stage3Level" + n)).ToList();
        select.ListOfStage4Buttons = levels.Select(n => Button("Stage4Level" + n)).ToList();
        select.ListOfStage5Buttons = levels.Select(n => Button("Stage5Level" + n)).ToList();
        select.ListOfButtonSprites = levels.Select(n => new Sprite { name = "Level" + n }).Append(new Sprite { name = "Lock" }).ToList();
    }

    static void BuildStage1()
    {
        Script<TouchManager>("TouchManager");
        Add<Text>(new GameObject("txtStageTime"));
        var x = 0f;
        // x is raised before each use, so the six buttons sit at 0.12, 0.24 and so on up to 0.72
        // of the screen width; on the default 800 by 480 screen the first one's 60-pixel hit box
        // starts at 96, 408.
        foreach (var name in new[] { "gtBackButton", "gtSoundButton", "gtSFXButton", "gtControlsButton", "gtCamButton", "gtWheelButton" })
            Texture(name, new Vector3(x += 0.12f, 0.85f, 0), 60);
        foreach (var name in new[] { "gtDown", "gtUp", "gtLeft", "gtRight" })
            Texture(name, Vector3.zero, 100);
        Texture("GUITextureWheel", Vector3.zero, 200);
        Texture("GUITextureWheelHelper", Vector3.zero, 300);
        foreach (var name in new[] { "CarRengasEtuVasenDust", "CarRengasEtuOikeaDust", "CarRengasTakaVasenDust", "CarRengasTakaOikeaDust" })
            Add<ParticleEmitter>(new GameObject(name));
        var target = new GameObject("CameraTarget");
        // The tag lets Camera.main find it: Host.MainCamera takes the first active object so
        // tagged that has a Camera.
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        Add<Camera>(camera);
        Add<SmoothFollowVersion2>(camera).target = target.transform;

        var transporter = new GameObject("Transporter");
        Add<Rigidbody>(transporter).drag = 0.35f;
        truck = Add<Car4WheelScript>(transporter);
        truck.FrontLeftWheel = Wheel(transporter);
        truck.FrontRightWheel = Wheel(transporter);
        truck.RearLeftWheel = Wheel(transporter);
        truck.RearRightWheel = Wheel(transporter);
        // Each cargo field is looked up by name and given a prefab object, which stays out of the
        // scene: it gets no messages and Find does not see it.
        foreach (var cargo in new[] { "ConcretePipe", "Drum", "Log", "LogLong", "LogTall", "WoodCrateMedium", "WoodCrateSmall", "Locker", "Barrel1" })
            typeof(Car4WheelScript).GetField(cargo).SetValue(truck, Host.Prefab(cargo));
        Add<CheckIfCargoHitTerrainScript>(new GameObject("Terrain"));
        startLine = Add<Collider>(new GameObject("StartLine") { layer = LayerMask.NameToLayer("startline") });
        finishLine = Add<Collider>(new GameObject("FinishLine") { layer = LayerMask.NameToLayer("finishline") });
    }

    static void Texture(string name, Vector3 position, float size)
    {
        var texture = Add<GUITexture>(new GameObject(name));
        texture.transform.position = position;
        texture.pixelInset = new Rect(0, 0, size, size);
    }

    static WheelCollider Wheel(GameObject transporter)
    {
        var wheel = Add<WheelCollider>(new GameObject("Wheel"));
        wheel.transform.parent = transporter.transform;
        wheel.suspensionSpring = new JointSpring { spring = 35000 };
        return wheel;
    }

    static void BuildResults()
    {
        results = Script<UIManagerResults>("UIManager");
        // Script leaves every Text empty; this label is given its fixed words here.
        results.TextCoinsNow.text = "Coins now:";
    }
}
