/*
 * Covers the older car scripts (CarScript and PlayerCar_Script), the setup sliders, the truck
 * turntable and the waypoint gizmos. Each test builds its objects through Scene.Build or plain
 * GameObjects, then sets Host.Axes, Host.Touches or wheel rpm and ground hits, and runs frames
 * with Host.Run. Wheel results are read back as motor torque, brake torque and steer angle on the
 * WheelColliders. Triggers on named line colliders stand in for the car crossing start, sector,
 * checkpoint and finish lines.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 23-27: the older cars, the car-setup sliders, the turntable and the waypoint gizmos.
public class CarScriptTests
{
    CarScript car;

    public CarScriptTests()
    {
        Host.Reset();
        Scene.Level("RaceResults");
    }

    /// <summary>
    /// Checks that both rear wheels carry the same motor torque.
    /// </summary>
    void Rear(float motor) => Assert.Equal((motor, motor), (car.RearLeftWheel.motorTorque, car.RearRightWheel.motorTorque));

    [Fact]
    public void On_Track1_the_car_takes_its_tuning_drives_on_the_axes_and_times_the_stage_into_RaceResults()
    {
        // These Track1 keys supply the tuning that shows up as EngineTorque 240 and a spring of
        // 2000 on every wheel.
        PlayerPrefs.SetFloat("Track1EngineTorque", 240);
        PlayerPrefs.SetFloat("Track1Spring", 2000);
        Scene.Build(() => car = Scene.Car());
        Assert.Equal((38f, 240f), (car.TopSpeed, car.EngineTorque));
        Assert.Equal(-0.3f, car.rigidbody.centerOfMass.y);
        Assert.All(car.WheelColliders, w => Assert.Equal((0.3f, 2000f, 1f), (w.suspensionDistance, w.suspensionSpring.spring, w.sidewaysFriction.stiffness)));
        Host.Axes["Vertical"] = 1;
        Host.Run(0.1f);
        // At full throttle the rear wheels get 60 and the front wheels get nothing.
        Rear(60);
        Assert.Equal(0, car.FrontLeftWheel.motorTorque);

        Host.Trigger(car.gameObject, Scene.Line("Startline"));
        Host.Run(2);
        Host.Trigger(car.gameObject, Scene.Line("Sector1line"));
        Host.Run(3);
        Host.Trigger(car.gameObject, Scene.Line("Finishline"));
        // The precision argument rounds to one decimal place: 2 s from start to sector 1, 3 s from
        // sector 1 to the finish, 5 s in all.
        Assert.Equal(2, PlayerPrefs.GetFloat("Track1Sector1Time", 0), 1);
        Assert.Equal(3, PlayerPrefs.GetFloat("Track1Sector2Time", 0), 1);
        Assert.Equal(5, PlayerPrefs.GetFloat("Track1FinishedStageTime", 0), 1);
        // RaceResults has not loaded 4.9 s after the finish line, but it has by 5.1 s.
        Host.Run(4.9f);
        Assert.DoesNotContain("RaceResults", Host.Loads);
        Host.Run(0.2f);
        Assert.Equal("RaceResults", Scene.Loaded);
    }

    [Fact]
    public void Pulling_back_while_rolling_forward_brakes_with_70_and_steering_narrows_above_the_top_speed()
    {
        Scene.Build(() => car = Scene.Car());
        // Positive front rpm while the axis pulls back means the car is rolling forward, so it
        // brakes instead of reversing.
        car.FrontLeftWheel.rpm = 100;
        Host.Axes["Vertical"] = -1;
        Host.Axes["Horizontal"] = 1;
        Host.Run(0.1f);
        Rear(0);
        Assert.All(car.WheelColliders, w => Assert.Equal(70, w.brakeTorque));
        // Full right input gives a steer angle of 21 at this speed.
        Assert.Equal(21, car.FrontLeftWheel.steerAngle);

        // With rpm at 400 and full throttle, motor torque is 0 and the steer angle narrows to 21 ×
        // 38 / 75 ≈ 10.64.
        car.FrontLeftWheel.rpm = 400;
        Host.Axes["Vertical"] = 1;
        Host.Run(0.1f);
        Rear(0);
        Assert.Equal(0, car.FrontLeftWheel.brakeTorque);
        Assert.Equal(21 * 38 / 75f, car.FrontLeftWheel.steerAngle, 3);
    }

    [Fact]
    public void With_Android_set_the_touch_pedals_drive_instead_of_the_axes_and_brake_only_while_held()
    {
        Scene.Build(() =>
        {
            // Fill supplies the touch buttons as GUITextures on the grid, so Centre can find them.
            car = Scene.Fill(Scene.Car());
            car.Android = true;
        });
        Host.Axes["Vertical"] = 1;
        Host.Touches.Add(new Touch { position = Scene.Centre(car.brakeButton) });
        Host.Touches.Add(new Touch { position = Scene.Centre(car.leftButton) });
        Host.Run(0.1f);
        // With Android set, the Vertical axis of 1 is ignored: the held brake gives −50 on the
        // rear wheels, and the left button steers below −1.
        Rear(-50);
        Assert.True(car.FrontLeftWheel.steerAngle < -1);

        Host.Touches.Clear();
        Host.Touches.Add(new Touch { position = Scene.Centre(car.gasButton) });
        Host.Run(0.1f);
        Rear(50);
        Host.Touches.Clear();
        Host.Run(0.1f);
        // With no finger down the motor torque drops back to 0.
        Rear(0);

        car.FrontLeftWheel.rpm = 100;
        Host.Touches.Add(new Touch { position = Scene.Centre(car.brakeButton) });
        Host.Run(0.1f);
        // Rolling forward with the brake held gives 70 on every wheel; lifting the finger releases
        // it.
        Assert.All(car.WheelColliders, w => Assert.Equal(70, w.brakeTorque));
        Host.Touches.Clear();
        Host.Run(0.1f);
        Assert.All(car.WheelColliders, w => Assert.Equal(0, w.brakeTorque));
    }
}

public class PlayerCarTests
{
    PlayerCar_Script car;

    public PlayerCarTests()
    {
        Host.Reset();
        Scene.Build(() =>
        {
            // The car looks these objects up by name, so the names must match exactly.
            foreach (var name in new[] { "CarRengasTakaVasenAccDust", "CarRengasTakaOikeaAccDust", "CarRengasEtuVasenDust", "CarRengasEtuOikeaDust",
                                         "CarRengasTakaVasenDust", "CarRengasTakaOikeaDust", "CarRengasTakaOikeaAccGravel" })
                new GameObject(name).Add<ParticleEmitter>();
            foreach (var name in new[] { "GasPedal", "BrakePedal", "LeftPedal", "RightPedal" })
                new GameObject(name).Add<GUITexture>();
            var body = new GameObject("PlayerCar");
            body.Add<Rigidbody>();
            body.Add<AudioSource>();
            car = body.Add<PlayerCar_Script>();
            car.FrontLeftWheel = Scene.Wheel(body);
            car.FrontRightWheel = Scene.Wheel(body);
            car.RearLeftWheel = Scene.Wheel(body);
            car.RearRightWheel = Scene.Wheel(body);
            // Two gear ratios, 2 and 1.
            car.GearRatio = new[] { 2f, 1f };
            car.BrakeLights = new GameObject("BrakeLights");
            car.BrakeLights.Add<Renderer>();
        });
    }

    static ParticleEmitter Dust(string name) => GameObject.Find(name).particleEmitter;

    [Fact]
    public void Checkpoints_1_to_4_then_the_finish_line_count_a_lap_and_its_time()
    {
        Host.Trigger(car.gameObject, Scene.Line("FinishLine"));
        Host.Run(1);
        // Crossing checkpoints 3, 1 and 4 without 2 does not count as a lap at the next finish
        // line.
        foreach (var checkpoint in new[] { "Checkpoint3", "Checkpoint1", "Checkpoint4" })
            Host.Trigger(car.gameObject, Scene.Line(checkpoint));
        Host.Trigger(car.gameObject, Scene.Line("FinishLine"));
        Assert.Equal(0, car.lap);
        Host.Run(2);
        Host.Trigger(car.gameObject, Scene.Line("Checkpoint2"));
        Host.Trigger(car.gameObject, Scene.Line("FinishLine"));
        Assert.Equal(1, car.lap);
        // The 2 s equals the Run(2) after the uncounted crossing, not the 3 s since the first
        // finish line.
        Assert.Equal(2, car.LastLapTime, 1);
        // Every line flag is cleared once the lap counts.
        Assert.False(car.FinishLine || car.Checkpoint1 || car.Checkpoint2 || car.Checkpoint3 || car.Checkpoint4);
    }

    [Fact]
    public void Throttle_drives_the_rear_wheels_through_the_gear_and_pulling_back_brakes_with_dust_and_sound_and_the_gas_pedal_drives_too()
    {
        // Takes the last AudioSource found on the car or its children as the brake sound.
        var brakeSound = (AudioSource)car.gameObject.GetComponentsInChildren(typeof(AudioSource)).Last();
        Host.Axes["Vertical"] = 1;
        Host.Run(0.1f);
        // Throttle puts 35 on each rear wheel and none on the front, and the rear acceleration
        // dust starts.
        Assert.Equal((35f, 35f, 0f), (car.RearLeftWheel.motorTorque, car.RearRightWheel.motorTorque, car.FrontLeftWheel.motorTorque));
        Assert.True(Dust("CarRengasTakaVasenAccDust").emit);

        car.FrontLeftWheel.rpm = 100;
        // A non-null groundHit makes the wheel count as touching the ground.
        car.FrontLeftWheel.groundHit = new WheelHit();
        Host.Axes["Vertical"] = -1;
        Host.Run(0.1f);
        Assert.Equal(0, car.RearLeftWheel.motorTorque);
        // Pulling back while rolling forward brakes both axles with 40, switches to the brake dust
        // and plays the sound.
        Assert.Equal((40f, 40f), (car.FrontLeftWheel.brakeTorque, car.RearRightWheel.brakeTorque));
        Assert.True(Dust("CarRengasEtuVasenDust").emit);
        Assert.False(Dust("CarRengasTakaVasenAccDust").emit);
        Assert.True(brakeSound.isPlaying);

        // Once the wheel leaves the ground, the brake sound stops even though the brake is still
        // held.
        car.FrontLeftWheel.groundHit = null;
        Host.Run(0.1f);
        Assert.False(brakeSound.isPlaying);
        Host.Axes["Vertical"] = 0;
        Host.Run(0.1f);
        Assert.Equal(0, car.FrontLeftWheel.brakeTorque);
        Assert.False(Dust("CarRengasEtuVasenDust").emit);

        // A finger at (25, 25) falls inside the 50 × 50 gas pedal and drives like the throttle
        // axis.
        GameObject.Find("GasPedal").guiTexture.pixelInset = new Rect(0, 0, 50, 50);
        Host.Touches.Add(new Touch { position = new Vector2(25, 25) });
        Host.Run(0.1f);
        Assert.Equal(35, car.RearLeftWheel.motorTorque);
    }
}

public class CarSetupSliderTests
{
    public CarSetupSliderTests() => Host.Reset();

    [Theory]
    [InlineData(0.7f, 6f)]
    [InlineData(0.2f, 20f)]
    public void Sliders_start_from_the_saved_values_and_Save_and_exit_stores_them_then_loads_Scene3(float at, float stored)
    {
        // Only the springs value is saved beforehand; the other two sliders start at 50.
        PlayerPrefs.SetFloat("Track1SpringsValue", 30);
        HSliderTestScript sliders = null;
        Scene.Level("Scene3");
        Scene.Build(() => sliders = new GameObject("Setup").Add<HSliderTestScript>());
        Assert.Equal((50f, 30f, 50f), (sliders.HSliderAccAndSpeedValue, sliders.HSliderSpringsValue, sliders.HSliderGripValue));

        // The slider spans 480 pixels from x = 160: 0.7 clicks at 496 and stores 6, while 0.2
        // clicks at 256 and stores 20.
        Host.Click(160 + at * 480, 144);
        Host.Frame();
        Scene.Click("Save and exit");
        Assert.Equal(stored, PlayerPrefs.GetFloat("Track1InitialTopSpeed", 0), 3);
        Assert.Equal(30, PlayerPrefs.GetFloat("Track1SpringsValue", 0));
        Assert.Equal(50, PlayerPrefs.GetFloat("Track1GripValue", 0));
        Host.Frame();
        Assert.Equal("Scene3", Scene.Loaded);
        // A rebuilt slider reads the stored value back as 70 or 20.
        Scene.Build(() => sliders = new GameObject("Setup").Add<HSliderTestScript>());
        Assert.Equal(at * 100, sliders.HSliderAccAndSpeedValue, 3);
    }
}

public class TurntableAndGizmoTests
{
    public TurntableAndGizmoTests() => Host.Reset();

    [Fact]
    public void One_second_of_frames_turns_the_truck_25_degrees_about_y()
    {
        var truck = new GameObject("Truck").Add<RotateTruckScript>();
        Host.Run(1);
        // One second of frames turns the truck 25° about y and leaves x at 0.
        Assert.Equal(25, truck.transform.eulerAngles.y, 2);
        Assert.Equal(0, truck.transform.eulerAngles.x, 3);
    }

    [Fact]
    public void A_gizmo_cube_marks_the_object_and_each_child_waypoint()
    {
        var path = new GameObject("Waypoints").Add<DrawWaypointGizmos>();
        path.transform.position = new Vector3(1, 0, 0);
        foreach (var z in new[] { 5f, 10f })
        {
            var waypoint = new GameObject("Waypoint").transform;
            waypoint.position = new Vector3(1, 0, z);
            waypoint.parent = path.transform;
        }
        Host.Frame();
        Host.DrawGizmos();
        // Cubes come in order: the object itself first, then each child in the order it was added.
        Assert.Equal(new[] { new Vector3(1, 0, 0), new Vector3(1, 0, 5), new Vector3(1, 0, 10) }, Host.Cubes);
    }
}
