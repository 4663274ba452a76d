/*
 * Builds small scenes through Host and Scene, advances simulated time with Host.Run or Host.Frame,
 * and checks transforms, fields and label texts for the follow cameras, the wheel-model scripts,
 * the anti-roll bar, the countdown and the lap-time label. Each test class calls Host.Reset in its
 * constructor, so every test starts from an empty scene and fresh simulated state. Positions are
 * compared with a small distance tolerance. A camera's aim counts as right when its forward vector
 * matches the unit direction from the camera to its target.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 12-15: follow cameras, wheels, the countdown and the lap time label.
public class FollowCameraTests
{
    /// <summary>
    /// xUnit makes a new instance of the class for each test, so this reset runs before every test
    /// and objects or time from an earlier test cannot leak in.
    /// </summary>
    public FollowCameraTests() => Host.Reset();

    static void Near(Vector3 expected, Vector3 actual)
    {
        // The tolerance applies to the length of the difference vector, not to each axis. An error
        // of 0.006 on two axes (length about 0.0085) passes, while 0.008 on two axes (about
        // 0.0113) fails.
        Assert.True((expected - actual).magnitude < 0.01f, $"expected {expected}, got {actual}");
    }

    /// <summary>
    /// Both sides are unit vectors, so the distance from camera to target does not matter, only the
    /// direction the camera faces.
    /// </summary>
    static void LooksAt(Transform camera, Transform target) =>
        Near((target.position - camera.position).normalized, camera.forward);

    /// <summary>
    /// With offset 0 and the target at the origin facing +z, the camera is expected to rest 8
    /// behind (z = -8) and 4 above. The 30 simulated seconds give the damped motion time to settle
    /// within the tolerance.
    /// </summary>
    [Theory]
    [InlineData(0, -8)]
    public void SmoothFollowVersion2_settles_8_behind_and_4_above_turned_by_its_offset(float offset, float z)
    {
        var target = new GameObject("Target").transform;
        var follow = new GameObject("Camera").Add<SmoothFollowVersion2>();
        follow.target = target;
        follow.ChangeCameraPositionBehindTheGameObject = offset;
        Host.Run(30);
        Near(new Vector3(0, 4, z), follow.transform.position);
        LooksAt(follow.transform, target);
    }

    [Fact]
    public void SmoothFollow_Car4WheelSmoothFollow_CameraForMenu_and_CameraTargetScript_track_the_car()
    {
        Transform car = null;
        SmoothFollow follow = null;
        Car4WheelSmoothFollow carFollow = null;
        CameraForMenu menu = null;
        CameraTargetScript targeter = null;
        Scene.Build(() =>
        {
            car = Scene.Car().transform;
            // The car faces +x (yaw 90), so "behind" means toward smaller x, and the cameras'
            // expected positions differ from the car only in x and y.
            car.position = new Vector3(3, 0.5f, 7);
            car.rotation = Quaternion.Euler(0, 90, 0);
            (follow = new GameObject("Follow").Add<SmoothFollow>()).target = car;
            (carFollow = new GameObject("CarFollow").Add<Car4WheelSmoothFollow>()).target = car;
            (menu = new GameObject("Menu").Add<CameraForMenu>()).target = car;
            targeter = new GameObject("CameraTarget").Add<CameraTargetScript>();
        });
        Host.Run(10);
        // SmoothFollow is expected 5.5 behind (3 - 5.5 = -2.5) and 3 above the car's height of 0.5
        // (3.5).
        Near(new Vector3(-2.5f, 3.5f, 7), follow.transform.position);
        LooksAt(follow.transform, car);
        // Car4WheelSmoothFollow is expected 8 behind (3 - 8 = -5) and 4 above (0.5 + 4 = 4.5).
        Near(new Vector3(-5, 4.5f, 7), carFollow.transform.position);
        LooksAt(carFollow.transform, car);
        // CameraForMenu is expected straight above the car (0.5 + 4.5 = 5) and looking straight
        // down, so its forward is -up.
        Near(new Vector3(3, 5, 7), menu.transform.position);
        Near(Vector3.up * -1, menu.transform.forward);
        // No target is assigned to CameraTargetScript, yet it is expected at the car raised by 0.5
        // and facing the car's forward.
        Near(new Vector3(3, 1, 7), targeter.transform.position);
        Near(car.forward, targeter.transform.forward);
    }

    [Fact]
    public void Without_a_target_the_cameras_stay_where_they_are()
    {
        // Each of these four cameras has its target left unset. After a simulated second, each is
        // expected to stay exactly where it was put.
        var cameras = new Component[]
        {
            new GameObject("A").Add<SmoothFollowVersion2>(), new GameObject("B").Add<SmoothFollow>(),
            new GameObject("C").Add<Car4WheelSmoothFollow>(), new GameObject("D").Add<CameraForMenu>(),
        };
        foreach (var camera in cameras)
            camera.transform.position = new Vector3(1, 2, 3);
        Host.Run(1);
        Assert.All(cameras, camera => Near(new Vector3(1, 2, 3), camera.transform.position));
    }
}

public class WheelTests
{
    /// <summary>
    /// This is the collider every wheel test shares. Its centre is at height 1, with radius 0.5 and
    /// 0.3 of suspension travel.
    /// </summary>
    readonly WheelCollider wheel;

    public WheelTests()
    {
        Host.Reset();
        wheel = new GameObject("Collider").Add<WheelCollider>();
        wheel.transform.position = new Vector3(0, 1, 0);
        wheel.radius = 0.5f;
        wheel.suspensionDistance = 0.3f;
    }

    /// <summary>
    /// Reads a public float field by name through reflection, so one theory can read RotationValue
    /// from whichever script type it was given. A missing field or a field that is not a float
    /// makes the call throw.
    /// </summary>
    static float Field(Component script, string name) => (float)script.GetType().GetField(name).GetValue(script);

    [Theory]
    [InlineData(typeof(WheelAlignment_Script))]
    [InlineData(typeof(WheelAlignmentScript2))]
    [InlineData(typeof(Car4WheelAlignmentScript))]
    public void The_model_sits_one_radius_over_the_ground_or_hangs_at_full_droop_turned_and_spinning(Type script)
    {
        // The script type comes from the theory data, so the collider is assigned through
        // reflection instead of a typed property.
        var model = new GameObject("Model").AddComponent(script);
        script.GetField("CorrespondingCollider").SetValue(model, wheel);
        wheel.steerAngle = 20;
        wheel.rpm = 60;
        // Ground at 0.5 means a contact point at that height. The model is expected one radius
        // above it (0.5 + 0.5 = 1.0), turned to the steer angle of 20.
        Host.Ground = 0.5f;
        Host.Frame();
        Assert.Equal(1.0f, model.transform.position.y, 4);
        Assert.Equal(20, model.transform.eulerAngles.y, 3);
        // At 60 rpm the wheel turns 360 degrees a second. The expected 6 degrees after one frame
        // fits a frame of 1/60 s.
        Assert.Equal(6, Field(model, "RotationValue"), 3);

        // With no ground the model is expected to hang at full droop: collider height 1 minus
        // suspension 0.3 gives 0.7.
        Host.Ground = null;
        Host.Frame();
        Assert.Equal(0.7f, model.transform.position.y, 4);
        Assert.Equal(6, model.transform.eulerAngles.x, 3);
        Host.Run(1);
        // 372 is the 12 degrees from the two single frames plus 360 for one simulated second at 60
        // rpm.
        Assert.Equal(372, Field(model, "RotationValue"), 1);
    }

    [Fact]
    public void WheelAlignmentScript2_leaves_a_skid_mark_at_the_contact_while_the_side_slip_is_above_1_5()
    {
        var model = new GameObject("Model").Add<WheelAlignmentScript2>();
        model.CorrespondingCollider = wheel;
        model.SlipPrefab = Host.Prefab("Skid");
        // A side slip of -2 has a magnitude above 1.5, so one Skid clone is expected at the
        // contact point (1, 0, 2).
        wheel.groundHit = new WheelHit { point = new Vector3(1, 0, 2), sidewaysSlip = -2 };
        Host.Frame();
        Assert.Equal(new Vector3(1, 0, 2), GameObject.Find("Skid(Clone)").transform.position);
        // A slip of exactly 1.5 is not above the limit, so the count must stay at the one clone
        // from the previous frame.
        wheel.groundHit = new WheelHit { sidewaysSlip = 1.5f };
        Host.Frame();
        Assert.Equal(1, Scene.Count("Skid(Clone)"));
    }

    [Fact]
    public void AntiRollBar_pushes_the_wheels_apart_by_their_difference_in_travel()
    {
        var body = new GameObject("Body");
        var rigidbody = body.Add<Rigidbody>();
        var bar = body.Add<AntiRollBar>();
        bar.WheelL = Scene.Wheel(body);
        bar.WheelR = Scene.Wheel(body);
        bar.WheelL.transform.position = new Vector3(-1, 0, 0);
        bar.WheelR.transform.position = new Vector3(1, 0, 0);
        bar.WheelL.suspensionDistance = bar.WheelR.suspensionDistance = 1;
        // The right wheel's ground is 0.4 lower than the left's (-1.1 against -0.7). The expected
        // pushes are +2000 at the left wheel's x and -2000 at the right's, equal and opposite.
        bar.WheelL.groundHit = new WheelHit { point = new Vector3(-1, -0.7f, 0) };
        bar.WheelR.groundHit = new WheelHit { point = new Vector3(1, -1.1f, 0) };
        Host.Run(0.02f);
        Assert.Equal(2000, rigidbody.forces[0].force.y, 2);
        Assert.Equal(-1, rigidbody.forces[0].position.x);
        Assert.Equal(-2000, rigidbody.forces[1].force.y, 2);
        Assert.Equal(1, rigidbody.forces[1].position.x);

        bar.WheelR.groundHit = null;
        // The list is cleared so the next checks see only the forces from the step with the right
        // wheel off the ground.
        rigidbody.forces.Clear();
        Host.Run(0.02f);
        Assert.NotEmpty(rigidbody.forces);
        // With one wheel airborne, every recorded push is expected to be +4000, twice the grounded
        // figure.
        Assert.All(rigidbody.forces, f => Assert.Equal(4000, f.force.y, 2));
    }
}

public class CountdownTests
{
    CarScript car;
    CountdownScript countdown;

    public CountdownTests() => Host.Reset();

    /// <summary>
    /// The car and the countdown are created in one Scene.Build, and CountMax is set inside it
    /// before the countdown first runs.
    /// </summary>
    void Build(int countMax) => Scene.Build(() =>
    {
        car = Scene.Car();
        countdown = new GameObject("Countdown").Add<CountdownScript>();
        countdown.GUITextCountdown = new GameObject("Text").Add<GUIText>();
        countdown.CountMax = countMax;
    });

    [Fact]
    public void The_car_is_held_while_3_2_1_show_a_second_apart_then_released()
    {
        // With CountMax 3, "3" is expected at 0.5 s, "2" at 1.5 s and "1" at 2.5 s, one second
        // apart. The car stays disabled until 3.5 s, when it is enabled and the text is hidden.
        Build(3);
        var text = countdown.GUITextCountdown;
        Host.Run(0.5f);
        Assert.Equal(("3", false, true), (text.text, car.enabled, text.enabled));
        Host.Run(1);
        Assert.Equal("2", text.text);
        Host.Run(1);
        Assert.Equal(("1", false), (text.text, car.enabled));
        Host.Run(1);
        Assert.Equal((true, false), (car.enabled, text.enabled));
    }

    [Fact]
    public void With_CountMax_0_the_car_goes_at_once()
    {
        // No time is run here. With CountMax 0, the car is expected to be enabled and the text
        // hidden as soon as the build finishes.
        Build(0);
        Assert.Equal((true, false), (car.enabled, countdown.GUITextCountdown.enabled));
    }
}

public class LapTimeLabelTests
{
    public LapTimeLabelTests() => Host.Reset();

    [Fact]
    public void The_label_shows_the_running_time_to_a_tenth_and_is_rewritten_only_when_the_tenth_changes()
    {
        CarScript car = null;
        GUIText label = null;
        Scene.Build(() =>
        {
            car = Scene.Car();
            var script = new GameObject("Label").Add<GUITextCurrentLapTimeScript>();
            script.GUICurrentLapTime = label = new GameObject("LapTime").Add<GUIText>();
        });
        // Crossing the start line starts the lap clock. Before that, the label has no running time
        // to show.
        Host.Trigger(car.gameObject, Scene.Line("Startline"));
        // 7.26 s is expected to show rounded to a tenth, as 7.3.
        Host.Run(7.26f);
        Assert.Equal("Lap time: 7.3", label.text);
        // Overwriting the text shows whether the script rewrites it. One more frame stays inside
        // the same tenth, so "kept" must survive. Another 0.1 s moves the clock to about 7.36,
        // which must be written as 7.4.
        label.text = "kept";
        Host.Frame();
        Assert.Equal("kept", label.text);
        Host.Run(0.1f);
        Assert.Equal("Lap time: 7.4", label.text);
    }
}
