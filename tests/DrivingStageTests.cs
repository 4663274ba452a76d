/*
 * Plays driving stages end to end. Stage builds a scene from named objects: GUITexture buttons,
 * dust emitters, a follow camera aimed at CameraTarget, the transporter with four wheel colliders,
 * engine audio and cargo prefabs, and a terrain. Tests then feed keys, touches, trigger lines and
 * collisions through Host and check wheel torques, steering, saved PlayerPrefs, camera settings
 * and which level loads. Stage.Load saves StageNumber and LevelNumber before it loads, and the
 * cargo that appears depends on the level. Timings around the finish and the dropped cargo are
 * bracketed by checking the loaded level just before and just after the expected delay.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// A driving stage as its scene holds it: the transporter with its wheels and cargo prefabs, the
// GUITexture controls, the uGUI TouchManager, the follow camera, the ground and the dust emitters.
static class Stage
{
    /// <summary>
    /// Each name must match a public field of Car4WheelScript. A name with no such field makes the
    /// reflection call throw.
    /// </summary>
    static readonly string[] Cargo = { "ConcretePipe", "Drum", "Log", "LogLong", "LogTall", "WoodCrateMedium", "WoodCrateSmall", "Locker", "Barrel1" };

    /// <summary>
    /// Results and SelectStage are registered too, so finishing, dropping the cargo or leaving the
    /// stage has a level to load.
    /// </summary>
    public static Car4WheelScript Load(int stage, int level)
    {
        PlayerPrefs.SetInt("StageNumber", stage);
        PlayerPrefs.SetInt("LevelNumber", level);
        Scene.Level("Stage" + stage, Build);
        Scene.Level("Results");
        Scene.Level("SelectStage");
        Scene.Load("Stage" + stage);
        return GameObject.Find("Transporter").Get<Car4WheelScript>();
    }

    static void Build()
    {
        Scene.Persistent();
        Scene.Script<TouchManager>("TouchManager");
        new GameObject("txtStageTime").Add<Text>();
        var x = 0f;
        // The top buttons are placed before use at x = 0.12, 0.24, up to 0.72, all at y 0.85 and
        // 60 pixels square.
        foreach (var name in new[] { "gtBackButton", "gtSoundButton", "gtSFXButton", "gtControlsButton", "gtCamButton", "gtWheelButton" })
            Texture(name, new Vector3(x += 0.12f, 0.85f, 0), 60);
        // The four arrows sit at the origin at 100 pixels, with the steering wheel at 200 and its
        // helper at 300.
        foreach (var name in new[] { "gtDown", "gtUp", "gtLeft", "gtRight" })
            Texture(name, Vector3.zero, 100);
        Texture("GUITextureWheel", Vector3.zero, 200);
        Texture("GUITextureWheelHelper", Vector3.zero, 300);
        foreach (var name in new[] { "CarRengasEtuVasenDust", "CarRengasEtuOikeaDust", "CarRengasTakaVasenDust", "CarRengasTakaOikeaDust" })
            new GameObject(name).Add<ParticleEmitter>();
        var target = new GameObject("CameraTarget");
        // The MainCamera tag is what Camera.main looks for, and the stage camera test reaches the
        // follow script through it.
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.Add<Camera>();
        // The camera follows CameraTarget, not the transporter, so turning that target changes the
        // camera angle.
        camera.Add<SmoothFollowVersion2>().target = target.transform;

        var truck = new GameObject("Transporter");
        // 0.35 is the drag that the stage 3 return-to-normal line is expected to restore.
        truck.Add<Rigidbody>().drag = 0.35f;
        var script = truck.Add<Car4WheelScript>();
        script.EngineAudioSource = truck.Add<AudioSource>();
        script.FrontLeftWheel = Wheel(truck);
        script.FrontRightWheel = Wheel(truck);
        script.RearLeftWheel = Wheel(truck);
        script.RearRightWheel = Wheel(truck);
        foreach (var name in Cargo)
            typeof(Car4WheelScript).GetField(name).SetValue(script, Host.Prefab(name));
        new GameObject("Terrain").Add<CheckIfCargoHitTerrainScript>();
    }

    static void Texture(string name, Vector3 position, float size)
    {
        var texture = new GameObject(name).Add<GUITexture>();
        texture.transform.position = position;
        texture.pixelInset = new Rect(0, 0, size, size);
    }

    static WheelCollider Wheel(GameObject truck)
    {
        var wheel = Scene.Wheel(truck);
        wheel.suspensionSpring = new JointSpring { spring = 35000 };
        return wheel;
    }

    /// <summary>
    /// Every collider in WheelColliders must carry the given motor and brake torque, to three
    /// decimals.
    /// </summary>
    public static void Wheels(Car4WheelScript truck, float motor, float brake) => Assert.All(truck.WheelColliders, w =>
    {
        Assert.Equal(motor, w.motorTorque, 3);
        Assert.Equal(brake, w.brakeTorque, 3);
    });

    public static string StageTime => GameObject.Find("txtStageTime").Get<Text>().text;
}

public class DrivingStageTests
{
    public DrivingStageTests() => Host.Reset();

    [Fact]
    public void Stage_1_level_1_carries_its_crates_drives_on_w_and_ends_in_Results_with_the_run_saved()
    {
        // Level 1 of stage 1 is expected to spawn one small and two medium crates.
        var truck = Stage.Load(1, 1);
        Assert.Equal(1, Scene.Count("WoodCrateSmall(Clone)"));
        Assert.Equal(2, Scene.Count("WoodCrateMedium(Clone)"));
        // Holding w for 0.1 s gives each wheel 40.8 motor torque and no brake.
        Host.Keys.Add("w");
        Host.Run(0.1f);
        Stage.Wheels(truck, 40.8f, 0);

        // The stage clock reads 0.0 until the start line is crossed, then about 1 after one
        // second.
        Assert.Equal("0.0", Stage.StageTime);
        Host.Trigger(truck.gameObject, Scene.Line("Start", "startline"));
        Host.Run(1);
        Assert.InRange(float.Parse(Stage.StageTime), 0.8f, 1.1f);

        // At the finish, the wheels are expected to hold 20 motor and 40 brake torque.
        Host.Trigger(truck.gameObject, Scene.Line("Finish", "finishline"));
        Stage.Wheels(truck, 20, 40);
        var finished = truck.FinishedTime;
        // Results loads about 3 s after the finish: the stage is still Stage1 at 2.9 s and Results
        // by 3.1 s.
        Host.Run(2.9f);
        Assert.Equal("Stage1", Scene.Loaded);
        Host.Run(0.2f);
        Assert.Equal("Results", Scene.Loaded);
        // The first finish saves the run, marks the level succeeded and records the time as both
        // best and new best.
        Assert.Equal(1, PlayerPrefs.GetInt("CargoArrived", 0));
        Assert.Equal(finished, PlayerPrefs.GetFloat("FinishedTime", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("Stage1Level1Succeeded", 0));
        Assert.Equal(finished, PlayerPrefs.GetFloat("Stage1Level1BestTime", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("NewBestTime", 0));
    }

    [Fact]
    public void A_slower_finish_keeps_the_best_time_and_leaving_unfinished_saves_no_success()
    {
        // A saved best of 0.5 s beats a run of about 1 s, so the best stays at 0.5 and NewBestTime
        // stays 0, while success is still saved.
        PlayerPrefs.SetFloat("Stage2Level4BestTime", 0.5f);
        var truck = Stage.Load(2, 4);
        Host.Trigger(truck.gameObject, Scene.Line("Start", "startline"));
        Host.Run(1);
        Host.Trigger(truck.gameObject, Scene.Line("Finish", "finishline"));
        Host.Run(3.1f);
        Assert.Equal(1, PlayerPrefs.GetInt("Stage2Level4Succeeded", 0));
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("Stage2Level4BestTime", 0));
        Assert.Equal(0, PlayerPrefs.GetInt("NewBestTime", 0));

        // Entering the stage again and then Results shows CargoArrived as 0, so the flag from the
        // earlier finish does not carry over.
        Scene.Load("Stage2");
        Scene.Load("Results");
        Assert.Equal(0, PlayerPrefs.GetInt("CargoArrived", 1));
    }

    [Fact]
    public void s_brakes_while_rolling_forward_reverses_at_a_standstill_and_no_drive_passes_the_top_speed()
    {
        var truck = Stage.Load(1, 1);
        var body = (Material)Resources.Load("transporter-main");
        // With the wheel at 100 rpm and the body moving forward, s is expected to brake at 220
        // with no motor and to switch the body material to the braking texture.
        truck.FrontLeftWheel.rpm = 100;
        truck.rigidbody.velocity = new Vector3(0, 0, 5);
        Host.Keys.Add("s");
        Host.Run(0.1f);
        Stage.Wheels(truck, 0, 220);
        Assert.Equal("transporterBraking", body.mainTexture.name);

        // At a standstill, the same key is expected to drive backwards at -40.8 and to restore the
        // normal texture.
        truck.FrontLeftWheel.rpm = 0;
        truck.rigidbody.velocity = Vector3.zero;
        Host.Run(0.1f);
        Stage.Wheels(truck, -40.8f, 0);
        Assert.Equal("transporterNormal", body.mainTexture.name);

        Host.Keys.Clear();
        Host.Keys.Add("w");
        // At 300 rpm, w is expected to give no motor torque, so the truck stops accelerating past
        // its top speed.
        truck.FrontLeftWheel.rpm = 300;
        Host.Run(0.1f);
        Stage.Wheels(truck, 0, 0);
    }

    [Fact]
    public void Keys_m_f_v_c_k_toggle_their_settings_and_q_and_b_leave_the_stage()
    {
        var truck = Stage.Load(1, 1);
        // Each key flips a setting from its default of 1. m turns off sound and music, f engine
        // sounds, v the controls side, c the camera angle, and k switches steering to arrows.
        foreach (var key in new[] { "m", "f", "v", "c", "k" })
            Scene.Press(key);
        Assert.Equal(0, PlayerPrefs.GetInt("SoundOn", 1));
        Assert.False(Scene.Music);
        Assert.Equal("SpriteSoundOff", truck.GUITextureSoundButton.texture.name);
        Assert.Equal(0, PlayerPrefs.GetInt("EngineSounds", 1));
        Assert.Equal(0, PlayerPrefs.GetInt("ControlsPosition", 1));
        // Moving the controls puts gtDown at x 0.86.
        Assert.Equal(0.86f, truck.gtDown.transform.position.x, 3);
        Assert.Equal(0, PlayerPrefs.GetInt("CamStayAtAngle", 1));
        Assert.Equal(SteeringModeType.Arrows, truck.SteeringMode);
        Assert.Equal(SteeringModeType.Arrows, PlayerPrefs.GetInt("Steering", 1));

        // q restarts the stage, so Stage1 appears twice in Host.Loads. b then leaves for
        // SelectStage.
        Scene.Press("q");
        Host.Frame();
        Assert.Equal(new[] { "Stage1", "Stage1" }, Host.Loads);
        Scene.Press("b");
        Host.Frame();
        Assert.Equal("SelectStage", Scene.Loaded);
    }
}

public class TouchDrivingTests
{
    public TouchDrivingTests()
    {
        Host.Reset();
        // On Android, the truck is expected to read its input from Host.Touches.
        Host.Platform = RuntimePlatform.Android;
    }

    [Fact]
    public void Touches_on_gtUp_and_gtLeft_drive_and_steer_and_a_finger_lifting_on_gtSoundButton_toggles_the_sound()
    {
        PlayerPrefs.SetInt("Steering", SteeringModeType.Arrows);
        var truck = Stage.Load(1, 1);
        // Touches at the centres of gtUp and gtLeft drive at 40.8 and steer left, which is a
        // negative steer angle below -1.
        Host.Touches.Add(new Touch { position = Scene.Centre(truck.gtUp) });
        Host.Touches.Add(new Touch { position = Scene.Centre(truck.gtLeft) });
        Host.Run(0.1f);
        Stage.Wheels(truck, 40.8f, 0);
        Assert.True(truck.FrontLeftWheel.steerAngle < -1);

        Host.Touches.Clear();
        // A touch beginning on the sound button changes nothing. Lifting the finger toggles the
        // sound off and saves SoundOn = 0.
        Scene.Tap(truck.GUITextureSoundButton, TouchPhase.Began);
        Assert.True(Scene.Music);
        Scene.Tap(truck.GUITextureSoundButton, TouchPhase.Ended);
        Assert.False(Scene.Music);
        Assert.Equal(0, PlayerPrefs.GetInt("SoundOn", 1));
        Stage.Wheels(truck, 0, 0);
    }

    [Fact]
    public void In_wheel_mode_a_drag_on_the_helper_turns_the_wheel_up_to_MaximumAngle_and_it_eases_back()
    {
        var truck = Stage.Load(1, 1);
        var centre = Scene.Centre(truck.GUITextureWheelHelper);
        // Moved touches go round the helper's centre from top to right, bottom and left, then up
        // again, about 315 degrees in all. The turn is capped at MaximumAngle 270, which puts
        // TurningRatio at its full 1.
        foreach (var (x, y) in new[] { (0, 100), (100, 0), (1, -100), (-100, -100), (-100, 0), (-100, 100) })
        {
            Host.Touches.Clear();
            Host.Touches.Add(new Touch { position = centre + new Vector2(x, y), phase = TouchPhase.Moved });
            Host.Frame();
        }
        Assert.Equal(270, truck.MaximumAngle);
        Assert.Equal(1, truck.TurningRatio, 3);

        // A frame with no touch is expected to ease the ratio from 1 to 0.6875.
        Host.Touches.Clear();
        Host.Frame();
        Assert.Equal(0.6875f, truck.TurningRatio, 3);
        // A touch without the Moved phase leaves the ratio unchanged at 0.6875.
        Host.Touches.Add(new Touch { position = centre + new Vector2(100, 0) });
        Host.Frame();
        Assert.Equal(0.6875f, truck.TurningRatio, 3);

        // Two seconds with no touch are expected to bring the ratio back to within 0.01 of zero.
        Host.Touches.Clear();
        Host.Run(2);
        Assert.InRange(truck.TurningRatio, 0, 0.01f);
    }
}

public class StageCameraTests
{
    public StageCameraTests() => Host.Reset();

    [Fact]
    public void c_turns_the_stage_1_camera_target_between_the_angle_and_behind()
    {
        // On stage 1 the camera target starts turned 30 degrees. c swings it to 0 and back, and
        // saves CamStayAtAngle each time.
        Stage.Load(1, 1);
        var target = GameObject.Find("CameraTarget").transform;
        Assert.Equal(30, target.localEulerAngles.y, 3);
        Scene.Press("c");
        Assert.Equal(0, target.localEulerAngles.y, 3);
        Assert.Equal(0, PlayerPrefs.GetInt("CamStayAtAngle", 1));
        Scene.Press("c");
        Assert.Equal(30, target.localEulerAngles.y, 3);
        Assert.Equal(1, PlayerPrefs.GetInt("CamStayAtAngle", 0));
    }

    [Fact]
    public void On_stage_3_the_lines_move_the_follow_camera_and_change_the_wheels_grip()
    {
        var truck = Stage.Load(3, 1);
        var follow = Camera.main.Get<SmoothFollowVersion2>();
        // On stage 3 the follow camera starts offset -30 with rotation damping 2. CameraLineThird
        // sets the damping to 1.
        Assert.Equal((-30f, 2f), (follow.ChangeCameraPositionBehindTheGameObject, follow.rotationDamping));
        Host.Trigger(truck.gameObject, Scene.Line("CameraLineThird"));
        Assert.Equal(1, follow.rotationDamping);

        // PhysicLineFirst sets forward stiffness 0.52 and drag 0.6. PhysicLineReturnToNormal
        // brings them back to 0.728 and 0.35.
        Host.Trigger(truck.gameObject, Scene.Line("PhysicLineFirst"));
        Assert.All(truck.WheelColliders, w => Assert.Equal(0.52f, w.forwardFriction.stiffness, 4));
        Assert.Equal(0.6f, truck.rigidbody.drag, 4);
        Host.Trigger(truck.gameObject, Scene.Line("PhysicLineReturnToNormal"));
        Assert.All(truck.WheelColliders, w => Assert.Equal(0.728f, w.forwardFriction.stiffness, 4));
        Assert.Equal(0.35f, truck.rigidbody.drag, 4);

        // After c, the camera is expected at offset 0 with damping 5, and CameraLineFirst leaves
        // the offset at 0.
        Scene.Press("c");
        Assert.Equal((0f, 5f), (follow.ChangeCameraPositionBehindTheGameObject, follow.rotationDamping));
        Host.Trigger(truck.gameObject, Scene.Line("CameraLineFirst"));
        Assert.Equal(0, follow.ChangeCameraPositionBehindTheGameObject);
    }
}

public class CargoDroppedTests
{
    public CargoDroppedTests() => Host.Reset();

    [Fact]
    public void The_level_2_log_touching_the_ground_records_the_distance_and_4s_later_the_stage_ends_in_Results()
    {
        // Level 2 is expected to carry a Log clone. The wheel spin for a second gives the truck a
        // distance travelled with cargo above 0.
        var truck = Stage.Load(1, 2);
        var ground = GameObject.Find("Terrain");
        truck.FrontLeftWheel.rpm = 100;
        Host.Run(1);
        // On this level a crate-named object hitting the terrain is expected not to end the stage,
        // even after 4.2 s.
        Host.Collide(ground, new GameObject("WoodCrateSmall(Clone)"));
        Host.Run(4.2f);
        Assert.False(truck.cargoDropped);

        var distance = truck.DistanceTravelledWithCargo;
        Assert.True(distance > 0);
        // When the log touches the terrain, the distance is saved at once. Results follows about 4
        // s later: the stage is still Stage1 at 3.9 s and Results by 4.2 s, with CargoArrived 0.
        Host.Collide(ground, GameObject.Find("Log(Clone)"));
        Assert.Equal(distance, PlayerPrefs.GetFloat("DistanceTravelledWithCargo", 0));
        Host.Run(3.9f);
        Assert.Equal("Stage1", Scene.Loaded);
        Host.Run(0.3f);
        Assert.True(truck.cargoDropped);
        Assert.Equal("Results", Scene.Loaded);
        Assert.Equal(0, PlayerPrefs.GetInt("CargoArrived", 1));
    }
}

public class TouchManagerTests
{
    public TouchManagerTests() => Host.Reset();

    [Fact]
    public void Controls_moves_the_four_drive_buttons_and_holding_Up_or_Left_drives_and_steers()
    {
        PlayerPrefs.SetInt("Steering", SteeringModeType.Arrows);
        var truck = Stage.Load(1, 1);
        var touch = truck.touchManager;
        // With controls on the left, the Down button sits at anchored (60, 150) with a left
        // anchor. Controls mirrors it to a right anchor at x -60, moves Up to -60 and Left to 75,
        // shows the ControlsRight sprite and saves ControlsPosition 0.
        var down = touch.ButtonDown.Get<RectTransform>();
        Assert.Equal((60f, 150f, 0f), (down.anchoredPosition.x, down.anchoredPosition.y, down.anchorMin.x));
        touch.Controls();
        Assert.Equal((-60f, 150f, 1f, 1f), (down.anchoredPosition.x, down.anchoredPosition.y, down.anchorMin.x, down.anchorMax.x));
        Assert.Equal(-60f, touch.ButtonUp.Get<RectTransform>().anchoredPosition.x);
        Assert.Equal(75f, touch.ButtonLeft.Get<RectTransform>().anchoredPosition.x);
        Assert.Same(touch.ControlsRight, touch.ButtonControls.image.sprite);
        Assert.Equal(0, PlayerPrefs.GetInt("ControlsPosition", 1));
        // A second press puts Down back at x 60 with a left anchor and saves 1.
        touch.Controls();
        Assert.Equal((60f, 0f), (down.anchoredPosition.x, down.anchorMin.x));
        Assert.Equal(1, PlayerPrefs.GetInt("ControlsPosition", 0));

        // Holding Up and Left drives at 40.8 and steers left. Swapping Up for Down reverses at
        // -40.8, and releasing everything leaves no torque.
        touch.BtnUpPressed();
        touch.BtnLeftPressed();
        Host.Run(0.1f);
        Stage.Wheels(truck, 40.8f, 0);
        Assert.True(truck.FrontLeftWheel.steerAngle < -1);
        touch.BtnUpReleased();
        touch.BtnDownPressed();
        Host.Run(0.1f);
        Stage.Wheels(truck, -40.8f, 0);
        touch.BtnDownReleased();
        Host.Run(0.1f);
        Stage.Wheels(truck, 0, 0);
    }

    [Fact]
    public void Sound_and_EngineSounds_start_from_the_prefs_EngineSounds_acts_on_the_running_engine_and_Back_leaves_behind_the_overlay()
    {
        // The saved prefs are applied at start: the controls are on the right and the
        // engine-sounds sprite is off.
        PlayerPrefs.SetInt("EngineSounds", 0);
        PlayerPrefs.SetInt("ControlsPosition", 0);
        var truck = Stage.Load(1, 1);
        var touch = truck.touchManager;
        Assert.Equal(-60f, touch.ButtonDown.Get<RectTransform>().anchoredPosition.x);
        Assert.Same(touch.EngineSoundsOff, touch.ButtonEngineSounds.image.sprite);
        touch.Sound();
        Assert.False(Scene.Music);
        Assert.Equal(0, PlayerPrefs.GetInt("SoundOn", 1));
        Assert.Same(touch.SoundOff, touch.ButtonSound.image.sprite);
        // Sound turns music off, and with engine sounds also off the engine audio stays stopped.
        Host.Run(0.05f);
        Assert.False(truck.EngineAudioSource.isPlaying);
        // EngineSounds saves 1 and is expected to start the running engine. A second press stops
        // it, and the f key starts it again.
        touch.EngineSounds();
        Assert.Equal(1, PlayerPrefs.GetInt("EngineSounds", 0));
        Host.Run(0.05f);
        Assert.True(truck.EngineAudioSource.isPlaying);
        touch.EngineSounds();
        Host.Run(0.05f);
        Assert.False(truck.EngineAudioSource.isPlaying);
        Scene.Press("f");
        Host.Run(0.05f);
        Assert.True(truck.EngineAudioSource.isPlaying);
        touch.BtnRatePressed();
        Assert.Equal(1, PlayerPrefs.GetInt("RateButtonPressed", 0));

        // Back shows the overlay, loads SelectStage on the next frame and then hides the overlay.
        touch.Back();
        Assert.True(Scene.Overlay);
        Host.Frame();
        Assert.Equal("SelectStage", Scene.Loaded);
        Assert.False(Scene.Overlay);
    }
}
