/*
 * Drives a four-wheeled cargo transporter in a stage scene. It reads keyboard, touch and
 * TouchManager input, turns it into motor torque, brake torque and steering on four
 * WheelColliders, and times the run between a start-line trigger and a finish-line trigger. Awake
 * finds scene objects by name, loads textures, spawns the cargo for the stored stage and level,
 * scales the physics by upgrade levels from PlayerPrefs and lays out the on-screen controls; Start
 * then applies the camera mode. Update sets the up, down, left and right flags and the wheel's
 * TurningRatio, and FixedUpdate reads them to apply forces, engine pitch and dust. Trigger hits
 * start and stop the clock and retune the camera or wheel friction per stage, and OnDisable writes
 * the result to PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Vehicle controller for one stage run. Sound, engine sound, camera, steering mode and control
/// side are saved to PlayerPrefs whenever they are toggled, and the Init methods read them back on
/// each scene load, so a restart keeps the player's last choices.
/// </summary>
[System.Serializable]
public class Car4WheelScript : MonoBehaviour
{
    /// <summary>
    /// Found by name in Awake. Its four Btn*Touched flags are OR-ed into the drive flags every
    /// Update, and its EngineSoundsIsOn value is watched for changes.
    /// </summary>
    public TouchManager touchManager = null;
    public WheelCollider FrontLeftWheel = null;
    public WheelCollider FrontRightWheel = null;
    public WheelCollider RearLeftWheel = null;
    public WheelCollider RearRightWheel = null;
    /// <summary>
    /// Built by PopulateWheelCollidersArray in the fixed order front-left, front-right, rear-left,
    /// rear-right. It must be filled before InitializeTransporterPhysics and the trigger handlers
    /// loop over it.
    /// </summary>
    public WheelCollider[] WheelColliders = null;
    /// <summary>
    /// Forward speed limit in the same units as CurrentSpeed. FixedUpdate drops all motor torque
    /// while CurrentSpeed is above it.
    /// </summary>
    float TopSpeed = 0;
    float EngineTorque = 0;
    float CenterOfMass = 0;
    float MaxBrakeTorque = 0;
    /// <summary>
    /// Reverse speed limit. Motor torque is cut while CurrentSpeed is below this negative value.
    /// </summary>
    float MaxBackWardSpeed = 0;
    /// <summary>
    /// Wheel-mode steering range in degrees. FixedUpdate multiplies it by TurningRatio, which lies
    /// in -1..1, so the front wheels get at most ±30 degrees.
    /// </summary>
    float TurningAmount = 0;
    float TurningAmountProcent = 0;
    /// <summary>
    /// Lerp factor applied once per FixedUpdate step when easing the steer angle toward a target.
    /// At 0.15, a wheel steering toward 21 degrees from 0 reaches 3.15, then about 5.83, then about
    /// 8.1.
    /// </summary>
    float LerpinKaantymisKerroin = 0;
    /// <summary>
    /// Arrow-mode target steer angle in degrees, set to 24 on stage 10 and 21 on every other stage.
    /// </summary>
    public int KaannoksenMaksimiKulma = 0;
    /// <summary>
    /// Rounded road speed worked out from the front-left wheel's rpm in FixedUpdate. It is negative
    /// when that wheel turns backward.
    /// </summary>
    float CurrentSpeed = 0;
    /// <summary>
    /// Summed each FixedUpdate step from CurrentSpeed. It is saved to PlayerPrefs only when the run
    /// ends at the finish line with the cargo still on board.
    /// </summary>
    public float DistanceTravelledWithCargo = 0;
    /// <summary>
    /// Set by FixedUpdate when the pressed pedal opposes the current direction of travel. While it
    /// holds, torque is replaced by MaxBrakeTorque on every wheel.
    /// </summary>
    bool IsBraking = false;
    /// <summary>
    /// GUITextures that ScaleGUITextures resizes to the screen width. Awake adds the camera button,
    /// the wheel button, the wheel and the wheel helper; other buttons keep their authored size.
    /// </summary>
    public List<GUITexture> listAllGts = new List<GUITexture>();
    public Text txtStageTime = null;
    public GUITexture GUITextureBackButton = null;
    public GUITexture GUITextureSoundButton = null;
    public GUITexture GUITextureSFXButton = null;
    public GUITexture GUITextureControlsButton = null;
    public GUITexture GUITextureCamButton = null;
    public GUITexture GUITextureWheelButton = null;
    public GUITexture gtDown = null;
    public GUITexture gtUp = null;
    public GUITexture gtLeft = null;
    public GUITexture gtRight = null;
    public Texture SoundOnTexture;
    public Texture SoundOffTexture;
    public Texture SFXOnTexture;
    public Texture SFXOffTexture;
    public Texture ControlsLeftTexture;
    public Texture ControlsRightTexture;
    public Texture CamTexture;
    public Texture ControlWheelTexture;
    public Texture ControlArrowTexture;
    bool SoundOn = false;
    bool SFXOn = false;
    /// <summary>
    /// Last seen value of touchManager.EngineSoundsIsOn. Update compares against it so that InitSFX
    /// runs only on a change and not every frame.
    /// </summary>
    bool TouchManagerEngineSoundsIsOn = false;
    /// <summary>
    /// The four drive flags are cleared and rebuilt every Update from keys or touches and then from
    /// the TouchManager. FixedUpdate reads whatever the latest Update left in them.
    /// </summary>
    bool up = false;
    bool down = false;
    bool left = false;
    bool right = false;
    /// <summary>
    /// Time.time at the moment the start-line trigger was first entered. Both the live clock and
    /// FinishedTime are measured from it.
    /// </summary>
    float StartTime = 0;
    float StopTime = 0;
    public float CurrentLapTime = 0;
    ParticleEmitter LFDustPE = null;
    ParticleEmitter RFDustPE = null;
    ParticleEmitter LRDustPE = null;
    ParticleEmitter RRDustPE = null;
    int LevelNumber = 0;
    int StageNumber = 0;
    public GameObject ConcretePipe = null;
    public GameObject Drum = null;
    public GameObject Log = null;
    public GameObject LogLong = null;
    public GameObject LogTall = null;
    public GameObject WoodCrateMedium = null;
    public GameObject WoodCrateSmall = null;
    public GameObject Locker = null;
    public GameObject Barrel1 = null;
    /// <summary>
    /// Fetched from Camera.main by SetCamStayAtAngle or SetCamStayAtBehind on stages 3 to 10.
    /// Because initCam in Start always calls one of them, it is assigned before any trigger handler
    /// writes to it on those stages.
    /// </summary>
    public SmoothFollowVersion2 camerascript = null;
    /// <summary>
    /// Engine loop. FixedUpdate plays it with an rpm-based pitch while SFXOn is true and stops it
    /// otherwise; when it is null, all engine sound handling is skipped.
    /// </summary>
    public AudioSource EngineAudioSource = null;
    /// <summary>
    /// Layer indices looked up by name in Awake. OnTriggerEnter compares the other collider's layer
    /// against them to detect the start line and the finish line.
    /// </summary>
    int layerStartline = 0;
    int layerFinishline = 0;
    /// <summary>
    /// Set once by Update when the finish line has been crossed, so that the final time is written
    /// to the label only once.
    /// </summary>
    public bool stageFinished = false;
    /// <summary>
    /// Read every Update; while it is true, Update requests the Results scene. This class never
    /// sets it. It also stops UpdatePP from recording a success.
    /// </summary>
    public bool cargoDropped = false;
    /// <summary>
    /// Material loaded from Resources in Awake. FixedUpdate swaps its mainTexture between the
    /// normal and braking textures every step.
    /// </summary>
    Material MatCar = null;
    Texture MatCarTextureNormal = null;
    Texture MatCarTextureBraking = null;
    /// <summary>
    /// Found by name in Awake. On stages 1 and 2 the camera modes work by yawing this object, not
    /// by changing the follow script.
    /// </summary>
    GameObject cameraTarget = null;
    /// <summary>
    /// Screen size, refreshed each OnGUI call and used for the wheel's draw rectangle.
    /// </summary>
    float sw = 0;
    float sh = 0;
    public Texture2D TextureWheel = null;
    public GUITexture GUITextureWheel = null;
    public GUITexture GUITextureWheelHelper = null;
    /// <summary>
    /// Pixel size and position of the wheel, taken from GUITextureWheel by SteeringWheelToTheLeft
    /// or SteeringWheelToTheRight. OnGUI uses them to draw and rotate the wheel texture in the same
    /// place.
    /// </summary>
    public float GUITextureWheelWidthInPixels = 0;
    public float GUITextureWheelHeightInPixels = 0;
    public float GUITextureWheelWidthHalfInPixels = 0;
    public float GUITextureWheelHeightHalfInPixels = 0;
    public float GUITextureWheelPosXInPixels = 0;
    public float GUITextureWheelPosYInPixels = 0;
    /// <summary>
    /// Angle in degrees that OnGUI rotates the drawn wheel by. Update copies RotationAngleInDegrees
    /// into it.
    /// </summary>
    float TextureWheelRotAngle = 0;
    /// <summary>
    /// Centre of the drawn wheel in GUI coordinates, where y grows downward. That is why OnGUI
    /// computes it from Screen.height.
    /// </summary>
    Vector2 pivotPoint;
    /// <summary>
    /// True only in frames where some touch lies on the wheel helper. When it is false, Update lets
    /// the wheel spring back toward zero.
    /// </summary>
    public bool WheelTouched = false;
    /// <summary>
    /// Current steering mode, compared against SteeringModeType values. It is loaded from the
    /// "Steering" pref, whose default is wheel mode.
    /// </summary>
    public int SteeringMode = 0;
    /// <summary>
    /// RotationAngleInDegrees divided by MaximumAngle, so it lies in -1..1. For example, 135
    /// degrees against a maximum of 270 gives 0.5, and FixedUpdate turns that into a 15-degree
    /// steer angle.
    /// </summary>
    public float TurningRatio = 0;
    /// <summary>
    /// Unsigned angle, from 0 to 180 degrees, between straight up and the finger's offset from the
    /// wheel centre, for the current touch.
    /// </summary>
    public float NewRotationAngleInDegrees = 0;
    /// <summary>
    /// Accumulated wheel rotation in degrees, clamped to ±MaximumAngle. It can go beyond 180
    /// because it is built from small per-frame changes, not read from the finger directly.
    /// </summary>
    public float RotationAngleInDegrees = 0;
    /// <summary>
    /// Finger angle from the previous frame. The change from it to NewRotationAngleInDegrees is
    /// what turns the wheel.
    /// </summary>
    public float PreviousRotationAngleInDegrees = 0;
    /// <summary>
    /// Rotation limit in degrees: 300 when the wheel sits on the left, 270 when it sits on the
    /// right.
    /// </summary>
    public float MaximumAngle = 0;
    /// <summary>
    /// Spring-back rate used as the Lerp factor multiplier when the wheel is released. At the 24
    /// fps target, 7.5 × 1/24 ≈ 0.31, so an angle of 100 drops to about 69 in one frame.
    /// </summary>
    public float RevertSpeed = 0;
    /// <summary>
    /// Touch offset in pixels from the wheel helper's centre. The sign of posX decides whether a
    /// growing finger angle adds to or subtracts from the rotation.
    /// </summary>
    float posX = 0;
    float posY = 0;
    /// <summary>
    /// Camera mode flag loaded from the "CamStayAtAngle" pref, default 1. The stage 3, 7 and 8
    /// trigger lines act only while it is true.
    /// </summary>
    bool CamStayAtAngle = false;
    /// <summary>
    /// Each of these flips only once per scene load, on the first trigger hit of its line. Together
    /// they drive the three clock states in Update.
    /// </summary>
    bool StartlineCrossed = false;
    bool FinishlineCrossed = false;
    /// <summary>
    /// Live stage clock in seconds, shown with one decimal. It is held at 0 until the start line
    /// has been crossed.
    /// </summary>
    public float CurrentStageTime = 0;
    /// <summary>
    /// Value from the previous clock refresh, used to skip rewriting the label when the clock has
    /// not changed.
    /// </summary>
    public float PreviousStageTime = 0;
    /// <summary>
    /// Run time captured at the finish trigger. UpdatePP saves it and compares it with the stored
    /// best time.
    /// </summary>
    public float FinishedTime = 0;
    /// <summary>
    /// Shared out buffer for GetGroundHit. setTiresDustEffects refills it for each wheel in turn,
    /// so it holds only the last wheel's contact.
    /// </summary>
    WheelHit groundHit;
    
    /// <summary>
    /// Immediate-mode GUI pass that draws the steering wheel texture rotated by
    /// TextureWheelRotAngle. It draws nothing in arrow mode.
    /// </summary>
    public virtual void OnGUI()
    {
        sw = Screen.width;
        sh = Screen.height;
        if (SteeringMode == SteeringModeType.Wheel)
        {
            // Pivot at the wheel's centre, converted from bottom-up screen pixels to top-down GUI
            // pixels. With screen height 480, posY 0 and height 200, the pivot y is 480 − 0 − 100
            // = 380.
            pivotPoint = new Vector2(GUITextureWheelPosXInPixels + GUITextureWheelWidthHalfInPixels, Screen.height - GUITextureWheelPosYInPixels - GUITextureWheelHeightHalfInPixels);
            // RotateAroundPivot changes GUI.matrix for everything drawn after it in this OnGUI
            // call, so the wheel texture must be drawn after it.
            GUIUtility.RotateAroundPivot(TextureWheelRotAngle, pivotPoint);
            // Rectangle top = screen height − bottom position − height, which places the texture's
            // bottom edge at GUITextureWheelPosYInPixels.
            GUI.DrawTexture(new Rect(GUITextureWheelPosXInPixels, sh - GUITextureWheelPosYInPixels - GUITextureWheelHeightInPixels, GUITextureWheelWidthInPixels, GUITextureWheelHeightInPixels), TextureWheel, ScaleMode.ScaleToFit, true, 0);
        }
    }
    
    /// <summary>
    /// Runs the scene setup in a fixed order. Textures load before the Init methods assign them,
    /// listAllGts fills before ScaleGUITextures, stage and level are read before cargo and physics
    /// depend on them, WheelColliders is built before physics iterates it, and scaling runs before
    /// SteeringWheelTo* reads the scaled pixel sizes.
    /// </summary>
    public virtual void Awake()
    {
        // Caps rendering at 24 fps. The wheel's spring-back rate in Update depends on
        // Time.deltaTime, so it keeps the same speed at this rate.
        Application.targetFrameRate = 24;
        AdMobAndroid.hideBanner(true);
        AdMobAndroid.requestInterstital(UIManagerMenuMain.IdInterstitial);
        // Every GameObject.Find here assumes an object of exactly that name exists in the scene; a
        // missing one leaves Find null and the GetComponent call throws.
        touchManager = (TouchManager)GameObject.Find("TouchManager").GetComponent(typeof(TouchManager));
        txtStageTime = (Text)GameObject.Find("txtStageTime").GetComponent(typeof(Text));
        GUITextureBackButton = (GUITexture)GameObject.Find("gtBackButton").GetComponent(typeof(GUITexture));
        GUITextureSoundButton = (GUITexture)GameObject.Find("gtSoundButton").GetComponent(typeof(GUITexture));
        GUITextureSFXButton = (GUITexture)GameObject.Find("gtSFXButton").GetComponent(typeof(GUITexture));
        GUITextureControlsButton = (GUITexture)GameObject.Find("gtControlsButton").GetComponent(typeof(GUITexture));
        GUITextureCamButton = (GUITexture)GameObject.Find("gtCamButton").GetComponent(typeof(GUITexture));
        GUITextureWheelButton = (GUITexture)GameObject.Find("gtWheelButton").GetComponent(typeof(GUITexture));
        gtDown = (GUITexture)GameObject.Find("gtDown").GetComponent(typeof(GUITexture));
        gtUp = (GUITexture)GameObject.Find("gtUp").GetComponent(typeof(GUITexture));
        gtLeft = (GUITexture)GameObject.Find("gtLeft").GetComponent(typeof(GUITexture));
        gtRight = (GUITexture)GameObject.Find("gtRight").GetComponent(typeof(GUITexture));
        GUITextureWheel = (GUITexture)GameObject.Find("GUITextureWheel").GetComponent(typeof(GUITexture));
        GUITextureWheelHelper = (GUITexture)GameObject.Find("GUITextureWheelHelper").GetComponent(typeof(GUITexture));
        SoundOnTexture = Resources.Load("SpriteSoundOn") as Texture;
        SoundOffTexture = Resources.Load("SpriteSoundOff") as Texture;
        SFXOnTexture = Resources.Load("EngineSoundsOn") as Texture;
        SFXOffTexture = Resources.Load("EngineSoundsOff") as Texture;
        ControlsLeftTexture = Resources.Load("ButtonControlsLeftFont24") as Texture;
        ControlsRightTexture = Resources.Load("ButtonControlsRightFont24") as Texture;
        CamTexture = Resources.Load("Cam1") as Texture;
        TextureWheel = (Texture2D)Resources.Load("Wheel512x512", typeof(Texture2D));
        ControlWheelTexture = Resources.Load("ControlWheelTexture") as Texture;
        ControlArrowTexture = Resources.Load("ControlArrowTexture") as Texture;
        // Only these four textures are resized by ScaleGUITextures; they must be added before it
        // runs.
        listAllGts.Add(GUITextureCamButton);
        listAllGts.Add(GUITextureWheelButton);
        listAllGts.Add(GUITextureWheel);
        listAllGts.Add(GUITextureWheelHelper);
        cameraTarget = GameObject.Find("CameraTarget").gameObject;
        // Both default to 1 when no value is stored. InstantiateCargoPrefabs, the physics setup,
        // the camera modes and the trigger handlers all branch on them.
        StageNumber = PlayerPrefs.GetInt("StageNumber", 1);
        LevelNumber = PlayerPrefs.GetInt("LevelNumber", 1);
        PopulateWheelCollidersArray();
        InstantiateCargoPrefabs();
        // Multiplies Inspector values on the wheels and rigidbody, so it must run exactly once per
        // load; running it again would compound the upgrades.
        InitializeTransporterPhysics();
        InitializeParticleEmitters();
        layerStartline = LayerMask.NameToLayer("startline");
        layerFinishline = LayerMask.NameToLayer("finishline");
        // Must run before InitSteeringWheel, because the wheel placement reads the scaled
        // pixelInset sizes for OnGUI and for centring the helper.
        ScaleGUITextures();
        InitSounds();
        InitSFX();
        InitArrowBtns();
        InitSteeringWheel();
        InitSteeringMode();
        // Cleared at load so that a run which does not end at the finish line leaves CargoArrived
        // at 0. UpdatePP sets it to 1 on success.
        PlayerPrefs.SetInt("CargoArrived", 0);
        MatCarTextureNormal = Resources.Load("transporterNormal") as Texture;
        MatCarTextureBraking = Resources.Load("transporterBraking") as Texture;
        MatCar = Resources.Load("transporter-main") as Material;
    }
    
    /// <summary>
    /// Applies the saved camera mode in Start, which Unity calls after every object's Awake in the
    /// scene.
    /// </summary>
    public virtual void Start()
    {
        initCam();
    }
    
    /// <summary>
    /// Per-frame work: refreshes the stage clock every third frame, leaves for Results when cargo
    /// is dropped, and rebuilds the input flags from the keyboard (not on Android) or from touches
    /// (on Android).
    /// </summary>
    public virtual void Update()
    {
        // The clock label is refreshed only on frames whose frameCount is divisible by 3, which is
        // 8 times a second at 24 fps.
        if (Time.frameCount % 3 == 0)
        {
            if (!(StartlineCrossed))
            {
                CurrentStageTime = 0;
                txtStageTime.text = "0.0";
            }
            else if (StartlineCrossed && !(FinishlineCrossed))
            {
                // Elapsed scaled time divided by timeScale. At timeScale 1 the division changes
                // nothing; at 0.5, a scaled span of 5 shows as 10.
                CurrentStageTime = (Time.time - StartTime) / Time.timeScale;
                if (CurrentStageTime != PreviousStageTime)
                {
                    txtStageTime.text = CurrentStageTime.ToString("F1");
                }
                PreviousStageTime = CurrentStageTime;
            }
            else if (StartlineCrossed && FinishlineCrossed && !(stageFinished))
            {
                // Marks the final update so this branch runs once; afterwards none of the three
                // branches match and the label keeps the final value.
                stageFinished = true;
                CurrentStageTime = (Time.time - StartTime) / Time.timeScale;
                txtStageTime.text = CurrentStageTime.ToString("F1");
            }
        }
        if (cargoDropped)
        {
            // Called every frame while cargoDropped stays true.
            Application.LoadLevel("Results");
        }
        if (Application.platform != RuntimePlatform.Android)
        {
            // Flags are cleared before the key checks, so each one reflects only keys held during
            // this frame.
            up = false;
            down = false;
            left = false;
            right = false;
            // GetKey is true on every frame the key is held, unlike GetKeyDown, which fires only
            // on the frame it is pressed.
            if (Input.GetKey("q"))
            {
                Again();
            }
            if (Input.GetKey("d"))
            {
                right = true;
            }
            if (Input.GetKey("a"))
            {
                left = true;
            }
            if (Input.GetKey("w"))
            {
                up = true;
            }
            if (Input.GetKey("s"))
            {
                down = true;
            }
            if (Input.GetKeyDown("b"))
            {
                Back();
            }
            if (Input.GetKeyDown("m"))
            {
                Sound();
            }
            if (Input.GetKeyDown("f"))
            {
                SFX();
            }
            if (Input.GetKeyDown("v"))
            {
                ChangeVehicleButtons();
            }
            if (Input.GetKeyDown("c"))
            {
                Cam();
            }
            if (Input.GetKeyDown("k"))
            {
                ToggleWheelOrArrows();
            }
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            // All flags start false each frame and are OR-ed over the touches, so a pedal counts
            // as pressed if any finger is on it.
            WheelTouched = false;
            up = false;
            down = false;
            left = false;
            right = false;
            if (SteeringMode == SteeringModeType.Arrows)
            {
                {
                    Touch[] touches = Input.touches;
                    for (int i = 0; i < touches.Length; i++)
                    {
                        // Once a flag is true it is not tested again, so a later touch that misses
                        // the button cannot clear it in the same frame.
                        if (!(down))
                        {
                            down = gtDown.HitTest(touches[i].position);
                        }
                        if (!(up))
                        {
                            up = gtUp.HitTest(touches[i].position);
                        }
                        if (!(left))
                        {
                            left = gtLeft.HitTest(touches[i].position);
                        }
                        if (!(right))
                        {
                            right = gtRight.HitTest(touches[i].position);
                        }
                        // Menu buttons fire only on the Ended phase, so a touch that stays on a
                        // button triggers its action once, when the finger lifts.
                        if (GUITextureBackButton.HitTest(touches[i].position) && touches[i].phase == TouchPhase.Ended)
                        {
                            Back();
                        }
                        if (GUITextureSFXButton.HitTest(touches[i].position) && touches[i].phase == TouchPhase.Ended)
                        {
                            SFX();
                        }
                        if (GUITextureSoundButton.HitTest(touches[i].position) && touches[i].phase == TouchPhase.Ended)
                        {
                            Sound();
                        }
                        if (GUITextureCamButton.HitTest(touches[i].position) && touches[i].phase == TouchPhase.Ended)
                        {
                            Cam();
                        }
                        if (GUITextureWheelButton.HitTest(touches[i].position) && touches[i].phase == TouchPhase.Ended)
                        {
                            ToggleWheelOrArrows();
                        }
                        if (GUITextureControlsButton.HitTest(touches[i].position) && touches[i].phase == TouchPhase.Ended)
                        {
                            ChangeVehicleButtons();
                        }
                    }
                }
            }
            else if (SteeringMode == SteeringModeType.Wheel)
            {
                {
                    Touch[] touches = Input.touches;
                    for (int i = 0; i < touches.Length; i++)
                    {
                        // Wheel rotation comes only from touches on the larger helper texture; the
                        // drawn wheel is not hit-tested.
                        if (GUITextureWheelHelper.guiTexture.HitTest(touches[i].position))
                        {
                            WheelTouched = true;
                            // Offset from the helper's centre in pixels: the touch minus half the
                            // inset size, minus the helper's viewport position times the screen
                            // size. The inset's own x and y offsets are not included.
                            posX = touches[i].position.x - GUITextureWheelHelper.guiTexture.pixelInset.width / 2 - GUITextureWheelHelper.transform.position.x * Screen.width;
                            posY = touches[i].position.y - GUITextureWheelHelper.guiTexture.pixelInset.height / 2 - GUITextureWheelHelper.transform.position.y * Screen.height;
                            // Vector3.Angle returns an unsigned 0..180 value, so a finger at the
                            // upper right and one at the upper left at the same tilt give the same
                            // angle; posX tells the two apart below.
                            NewRotationAngleInDegrees = Vector3.Angle(new Vector3(0, 1, 0), new Vector3(posX, posY, 0));
                            // A new touch starts from its own finger angle, so the wheel turns on
                            // from where it is instead of jumping.
                            if (touches[i].phase == TouchPhase.Began)
                            {
                                PreviousRotationAngleInDegrees = NewRotationAngleInDegrees;
                            }
                            // On the right half, the angle grows as the finger moves clockwise; on
                            // the left half, it grows as the finger moves counter-clockwise. For
                            // example, on the right moving from 10 to 30 degrees adds 20; on the
                            // left the same change subtracts 20.
                            if (posX > 0)
                            {
                                RotationAngleInDegrees += NewRotationAngleInDegrees - PreviousRotationAngleInDegrees;
                            }
                            else
                            {
                                RotationAngleInDegrees -= NewRotationAngleInDegrees - PreviousRotationAngleInDegrees;
                            }
                            // Clamps the accumulated rotation to ±MaximumAngle, so with the wheel
                            // on the right, a rotation of 290 is held at 270.
                            if (RotationAngleInDegrees > MaximumAngle)
                            {
                                RotationAngleInDegrees = MaximumAngle;
                            }
                            else if (RotationAngleInDegrees < -MaximumAngle)
                            {
                                RotationAngleInDegrees = -MaximumAngle;
                            }
                            // Stored after every touch that hits the helper, so the next frame
                            // measures only the movement since this one.
                            PreviousRotationAngleInDegrees = NewRotationAngleInDegrees;
                        }
                        // Wheel mode reads only the pedal buttons from touches; left and right
                        // stay false here, so steering comes from TurningRatio alone.
                        if (!(down))
                        {
                            down = gtDown.HitTest(touches[i].position);
                        }
                        if (!(up))
                        {
                            up = gtUp.HitTest(touches[i].position);
                        }
                        if (GUITextureBackButton.HitTest(touches[i].position) && touches[i].phase == TouchPhase.Ended)
                        {
                            Back();
                        }
                        if (GUITextureSFXButton.HitTest(touches[i].position) && touches[i].phase == TouchPhase.Ended)
                        {
                            SFX();
                        }
                        if (GUITextureSoundButton.HitTest(touches[i].position) && touches[i].phase == TouchPhase.Ended)
                        {
                            Sound();
                        }
                        if (GUITextureCamButton.HitTest(touches[i].position) && touches[i].phase == TouchPhase.Ended)
                        {
                            Cam();
                        }
                        if (GUITextureWheelButton.HitTest(touches[i].position) && touches[i].phase == TouchPhase.Ended)
                        {
                            ToggleWheelOrArrows();
                        }
                        if (GUITextureControlsButton.HitTest(touches[i].position) && touches[i].phase == TouchPhase.Ended)
                        {
                            ChangeVehicleButtons();
                        }
                    }
                }
                // While held, the drawn wheel follows the accumulated rotation exactly.
                if (WheelTouched)
                {
                    TextureWheelRotAngle = RotationAngleInDegrees;
                }
                // Released wheel eases back toward 0.
                if (!(WheelTouched))
                {
                    RotationAngleInDegrees = Mathf.Lerp(RotationAngleInDegrees, 0, RevertSpeed * Time.deltaTime);
                    // Keeps the previous angle in step with the eased value. A new touch then
                    // resets it on TouchPhase.Began anyway, so the wheel does not jump.
                    PreviousRotationAngleInDegrees = RotationAngleInDegrees;
                    TextureWheelRotAngle = RotationAngleInDegrees;
                }
                // Worked out in every wheel-mode frame, touched or not, so FixedUpdate sees the
                // eased value while the wheel springs back.
                TurningRatio = RotationAngleInDegrees / MaximumAngle;
            }
        }
        // The on-screen uGUI drive buttons of the TouchManager hold the same flags as w, s, a and d.
        up = up || touchManager.BtnUpTouched;
        down = down || touchManager.BtnDownTouched;
        left = left || touchManager.BtnLeftTouched;
        right = right || touchManager.BtnRightTouched;
        // The TouchManager's engine-sound button saves the pref that InitSFX reads. The engine
        // follows it when it changes, so whichever toggle was used last decides.
        if (touchManager.EngineSoundsIsOn != TouchManagerEngineSoundsIsOn)
        {
            // Updated before InitSFX so that the next frame sees no change and InitSFX is not
            // called again.
            TouchManagerEngineSoundsIsOn = touchManager.EngineSoundsIsOn;
            InitSFX();
        }
    }
    
    /// <summary>
    /// Flips the stored steering mode and reapplies it. A stored value that is neither Wheel nor
    /// Arrows matches no branch, and nothing changes.
    /// </summary>
    public virtual void ToggleWheelOrArrows()
    {
        // When no value is stored, the mode counts as wheel, so the first toggle switches to
        // arrows.
        if (PlayerPrefs.GetInt("Steering", SteeringModeType.Wheel) == SteeringModeType.Wheel)
        {
            GUITextureWheelButton.texture = ControlArrowTexture;
            PlayerPrefs.SetInt("Steering", SteeringModeType.Arrows);
            SteeringMode = SteeringModeType.Arrows;
            // InitSteeringMode reads the pref just written and shows or hides the arrow buttons to
            // match.
            InitSteeringMode();
        }
        else if (PlayerPrefs.GetInt("Steering", SteeringModeType.Wheel) == SteeringModeType.Arrows)
        {
            GUITextureWheelButton.texture = ControlWheelTexture;
            PlayerPrefs.SetInt("Steering", SteeringModeType.Wheel);
            SteeringMode = SteeringModeType.Wheel;
            InitSteeringMode();
        }
    }
    
    /// <summary>
    /// Places the pedal buttons and the steering wheel on opposite sides according to the
    /// "ControlsPosition" pref, default 1. Any nonzero value puts the pedals at the left edge and
    /// the wheel on the right.
    /// </summary>
    public virtual void InitSteeringWheel()
    {
        if (PlayerPrefs.GetInt("ControlsPosition", 1) != 0)
        {
            GUITextureControlsButton.texture = ControlsLeftTexture;
            // Viewport coordinates from 0 to 1; −0.01 moves the button slightly past the left
            // edge. Each axis is written in a separate step because transform.position returns a
            // copy.
            gtDown.transform.position = new Vector3(-0.01f, gtDown.transform.position.y, gtDown.transform.position.z);
            gtDown.transform.position = new Vector3(gtDown.transform.position.x, 0, gtDown.transform.position.z);
            gtUp.transform.position = new Vector3(-0.01f, gtUp.transform.position.y, gtUp.transform.position.z);
            gtUp.transform.position = new Vector3(gtUp.transform.position.x, 0.3f, gtUp.transform.position.z);
            SteeringWheelToTheRight();
        }
        else
        {
            GUITextureControlsButton.texture = ControlsRightTexture;
            gtDown.transform.position = new Vector3(0.86f, gtDown.transform.position.y, gtDown.transform.position.z);
            gtDown.transform.position = new Vector3(gtDown.transform.position.x, 0, gtDown.transform.position.z);
            gtUp.transform.position = new Vector3(0.86f, gtUp.transform.position.y, gtUp.transform.position.z);
            gtUp.transform.position = new Vector3(gtUp.transform.position.x, 0.3f, gtUp.transform.position.z);
            SteeringWheelToTheLeft();
        }
    }
    
    /// <summary>
    /// Puts the wheel at the left edge with a 300-degree limit, stores its pixel metrics for OnGUI,
    /// and centres the touch helper over it.
    /// </summary>
    public virtual void SteeringWheelToTheLeft()
    {
        RevertSpeed = 7.5f;
        MaximumAngle = 300;
        GUITextureWheel.transform.position = new Vector3(-0.01f, GUITextureWheel.transform.position.y, GUITextureWheel.transform.position.z);
        GUITextureWheel.transform.position = new Vector3(GUITextureWheel.transform.position.x, -0.025f, GUITextureWheel.transform.position.z);
        GUITextureWheelHelper.transform.position = new Vector3(0, GUITextureWheelHelper.transform.position.y, GUITextureWheelHelper.transform.position.z);
        GUITextureWheelHelper.transform.position = new Vector3(GUITextureWheelHelper.transform.position.x, -0.025f, GUITextureWheelHelper.transform.position.z);
        // Read after ScaleGUITextures has resized the wheel, so the drawn texture matches the
        // scaled GUITexture.
        GUITextureWheelWidthInPixels = GUITextureWheel.guiTexture.pixelInset.width;
        GUITextureWheelHeightInPixels = GUITextureWheel.guiTexture.pixelInset.height;
        GUITextureWheelWidthHalfInPixels = GUITextureWheelWidthInPixels / 2f;
        GUITextureWheelHeightHalfInPixels = GUITextureWheelHeightInPixels / 2f;
        GUITextureWheelPosXInPixels = GUITextureWheel.transform.position.x * Screen.width;
        GUITextureWheelPosYInPixels = GUITextureWheel.transform.position.y * Screen.height;
        // Half the size difference between helper and wheel, in viewport units. For a 300-pixel
        // helper, a 200-pixel wheel and a 1000-pixel screen this is 0.05, so the helper starts
        // 0.05 further left and overlaps the wheel evenly on both sides.
        float helperOffsetX = (GUITextureWheelHelper.guiTexture.pixelInset.width - GUITextureWheel.guiTexture.pixelInset.width) / 2f / Screen.width;
        GUITextureWheelHelper.transform.position = new Vector3(GUITextureWheel.transform.position.x - helperOffsetX, GUITextureWheelHelper.transform.position.y, GUITextureWheelHelper.transform.position.z);
        float helperOffsetY = (GUITextureWheelHelper.guiTexture.pixelInset.height - GUITextureWheel.guiTexture.pixelInset.height) / 2f / Screen.height;
        GUITextureWheelHelper.transform.position = new Vector3(GUITextureWheelHelper.transform.position.x, GUITextureWheel.transform.position.y - helperOffsetY, GUITextureWheelHelper.transform.position.z);
    }
    
    /// <summary>
    /// Same placement as SteeringWheelToTheLeft, but at viewport x 0.7 and with a 270-degree limit.
    /// </summary>
    public virtual void SteeringWheelToTheRight()
    {
        RevertSpeed = 7.5f;
        MaximumAngle = 270;
        GUITextureWheel.transform.position = new Vector3(0.7f, GUITextureWheel.transform.position.y, GUITextureWheel.transform.position.z);
        GUITextureWheel.transform.position = new Vector3(GUITextureWheel.transform.position.x, -0.025f, GUITextureWheel.transform.position.z);
        GUITextureWheelHelper.transform.position = new Vector3(0.7f, GUITextureWheelHelper.transform.position.y, GUITextureWheelHelper.transform.position.z);
        GUITextureWheelHelper.transform.position = new Vector3(GUITextureWheelHelper.transform.position.x, -0.025f, GUITextureWheelHelper.transform.position.z);
        GUITextureWheelWidthInPixels = GUITextureWheel.guiTexture.pixelInset.width;
        GUITextureWheelHeightInPixels = GUITextureWheel.guiTexture.pixelInset.height;
        GUITextureWheelWidthHalfInPixels = GUITextureWheelWidthInPixels / 2f;
        GUITextureWheelHeightHalfInPixels = GUITextureWheelHeightInPixels / 2f;
        GUITextureWheelPosXInPixels = GUITextureWheel.transform.position.x * Screen.width;
        GUITextureWheelPosYInPixels = GUITextureWheel.transform.position.y * Screen.height;
        float helperOffsetX = (GUITextureWheelHelper.guiTexture.pixelInset.width - GUITextureWheel.guiTexture.pixelInset.width) / 2f / Screen.width;
        GUITextureWheelHelper.transform.position = new Vector3(GUITextureWheel.transform.position.x - helperOffsetX, GUITextureWheelHelper.transform.position.y, GUITextureWheelHelper.transform.position.z);
        float helperOffsetY = (GUITextureWheelHelper.guiTexture.pixelInset.height - GUITextureWheel.guiTexture.pixelInset.height) / 2f / Screen.height;
        GUITextureWheelHelper.transform.position = new Vector3(GUITextureWheelHelper.transform.position.x, GUITextureWheel.transform.position.y - helperOffsetY, GUITextureWheelHelper.transform.position.z);
    }
    
    /// <summary>
    /// Places the four arrow-mode buttons. The controls button texture and the pedal positions
    /// match InitSteeringWheel; left and right go to the side opposite the pedals.
    /// </summary>
    public virtual void InitArrowBtns()
    {
        if (PlayerPrefs.GetInt("ControlsPosition", 1) != 0)
        {
            GUITextureControlsButton.texture = ControlsLeftTexture;
            gtDown.transform.position = new Vector3(-0.01f, gtDown.transform.position.y, gtDown.transform.position.z);
            gtDown.transform.position = new Vector3(gtDown.transform.position.x, 0, gtDown.transform.position.z);
            gtUp.transform.position = new Vector3(-0.01f, gtUp.transform.position.y, gtUp.transform.position.z);
            gtUp.transform.position = new Vector3(gtUp.transform.position.x, 0.3f, gtUp.transform.position.z);
            // With the pedals on the left, the steer arrows sit on the right, with left at x 0.75
            // lower and right at x 0.83 higher.
            gtLeft.transform.position = new Vector3(0.75f, gtLeft.transform.position.y, gtLeft.transform.position.z);
            gtLeft.transform.position = new Vector3(gtLeft.transform.position.x, -0.05f, gtLeft.transform.position.z);
            gtRight.transform.position = new Vector3(0.83f, gtRight.transform.position.y, gtRight.transform.position.z);
            gtRight.transform.position = new Vector3(gtRight.transform.position.x, 0.2f, gtRight.transform.position.z);
        }
        else
        {
            GUITextureControlsButton.texture = ControlsRightTexture;
            gtDown.transform.position = new Vector3(0.86f, gtDown.transform.position.y, gtDown.transform.position.z);
            gtDown.transform.position = new Vector3(gtDown.transform.position.x, 0, gtDown.transform.position.z);
            gtUp.transform.position = new Vector3(0.86f, gtUp.transform.position.y, gtUp.transform.position.z);
            gtUp.transform.position = new Vector3(gtUp.transform.position.x, 0.3f, gtUp.transform.position.z);
            gtLeft.transform.position = new Vector3(0, gtLeft.transform.position.y, gtLeft.transform.position.z);
            gtLeft.transform.position = new Vector3(gtLeft.transform.position.x, 0.2f, gtLeft.transform.position.z);
            gtRight.transform.position = new Vector3(0.08f, gtRight.transform.position.y, gtRight.transform.position.z);
            gtRight.transform.position = new Vector3(gtRight.transform.position.x, -0.05f, gtRight.transform.position.z);
        }
    }
    
    /// <summary>
    /// Reloads SteeringMode from the pref. The mode button shows the texture of the other mode, and
    /// the left and right arrows are hidden in wheel mode.
    /// </summary>
    public virtual void InitSteeringMode()
    {
        SteeringMode = PlayerPrefs.GetInt("Steering", SteeringModeType.Wheel);
        if (SteeringMode == SteeringModeType.Wheel)
        {
            GUITextureWheelButton.texture = ControlArrowTexture;
            gtLeft.enabled = false;
            gtRight.enabled = false;
        }
        else if (SteeringMode == SteeringModeType.Arrows)
        {
            GUITextureWheelButton.texture = ControlWheelTexture;
            gtLeft.enabled = true;
            gtRight.enabled = true;
        }
    }
    
    /// <summary>
    /// Flips the stored control side between 0 and 1, then reruns the layout methods so the
    /// buttons, the wheel and the arrow visibility follow the new side.
    /// </summary>
    public virtual void ChangeVehicleButtons()
    {
        if (PlayerPrefs.GetInt("ControlsPosition", 1) != 0)
        {
            GUITextureControlsButton.texture = ControlsRightTexture;
            PlayerPrefs.SetInt("ControlsPosition", 0);
            // InitSteeringWheel runs after InitArrowBtns and writes the same pedal positions
            // again, then moves the wheel and resets MaximumAngle for the new side.
            InitArrowBtns();
            InitSteeringWheel();
            InitSteeringMode();
        }
        else
        {
            GUITextureControlsButton.texture = ControlsLeftTexture;
            PlayerPrefs.SetInt("ControlsPosition", 1);
            InitArrowBtns();
            InitSteeringWheel();
            InitSteeringMode();
        }
    }
    
    /// <summary>
    /// Reloads the current scene, which runs Awake again and resets the run.
    /// </summary>
    public virtual void Again()
    {
        LoadingScreen.Show();
        Application.LoadLevel(Application.loadedLevel);
    }
    
    public virtual void Back()
    {
        LoadingScreen.Show();
        Application.LoadLevel("SelectStage");
    }
    
    /// <summary>
    /// Applies the saved music setting, default on, to the flag, the button texture and the
    /// JukeBoxScript playback.
    /// </summary>
    public virtual void InitSounds()
    {
        if (PlayerPrefs.GetInt("SoundOn", 1) != 0)
        {
            SoundOn = true;
            GUITextureSoundButton.texture = SoundOnTexture;
            JukeBoxScript.Play();
        }
        else
        {
            SoundOn = false;
            GUITextureSoundButton.texture = SoundOffTexture;
            JukeBoxScript.Pause();
        }
    }
    
    /// <summary>
    /// Toggles the music, updating the flag, the texture, the playback and the "SoundOn" pref
    /// together, so InitSounds restores the same state on the next load.
    /// </summary>
    public virtual void Sound()
    {
        if (SoundOn)
        {
            SoundOn = false;
            GUITextureSoundButton.texture = SoundOffTexture;
            JukeBoxScript.Pause();
            PlayerPrefs.SetInt("SoundOn", 0);
        }
        else if (!(SoundOn))
        {
            SoundOn = true;
            GUITextureSoundButton.texture = SoundOnTexture;
            JukeBoxScript.Play();
            PlayerPrefs.SetInt("SoundOn", 1);
        }
    }
    
    /// <summary>
    /// Applies the saved camera mode, default angled, by calling the matching Set method.
    /// </summary>
    public virtual void initCam()
    {
        if (PlayerPrefs.GetInt("CamStayAtAngle", 1) != 0)
        {
            CamStayAtAngle = true;
            SetCamStayAtAngle();
        }
        else
        {
            CamStayAtAngle = false;
            SetCamStayAtBehind();
        }
    }
    
    /// <summary>
    /// Toggles the camera mode and saves it to "CamStayAtAngle" so initCam restores it on the next
    /// load.
    /// </summary>
    public virtual void Cam()
    {
        if (CamStayAtAngle)
        {
            CamStayAtAngle = false;
            PlayerPrefs.SetInt("CamStayAtAngle", 0);
            SetCamStayAtBehind();
        }
        else if (!(CamStayAtAngle))
        {
            CamStayAtAngle = true;
            PlayerPrefs.SetInt("CamStayAtAngle", 1);
            SetCamStayAtAngle();
        }
    }
    
    /// <summary>
    /// Angled camera. Stages 1 and 2 yaw cameraTarget by 30 degrees. Stages 3 to 10 fetch the
    /// follow script and set its offset to −30 or −35 with rotation damping 2 (1 on stage 9). Stage
    /// numbers outside 1 to 10 change nothing.
    /// </summary>
    public virtual void SetCamStayAtAngle()
    {
        if (StageNumber == 1)
        {
            cameraTarget.transform.localEulerAngles = new Vector3(0, 30, 0);
        }
        else if (StageNumber == 2)
        {
            cameraTarget.transform.localEulerAngles = new Vector3(0, 30, 0);
        }
        else if (StageNumber == 3)
        {
            camerascript = (SmoothFollowVersion2)Camera.main.GetComponent(typeof(SmoothFollowVersion2));
            camerascript.ChangeCameraPositionBehindTheGameObject = -30;
            camerascript.rotationDamping = 2f;
        }
        else if (StageNumber == 4)
        {
            camerascript = (SmoothFollowVersion2)Camera.main.GetComponent(typeof(SmoothFollowVersion2));
            camerascript.ChangeCameraPositionBehindTheGameObject = -35;
            camerascript.rotationDamping = 2f;
        }
        else if (StageNumber == 5)
        {
            camerascript = (SmoothFollowVersion2)Camera.main.GetComponent(typeof(SmoothFollowVersion2));
            camerascript.ChangeCameraPositionBehindTheGameObject = -35;
            camerascript.rotationDamping = 2f;
        }
        else if (StageNumber == 6)
        {
            camerascript = (SmoothFollowVersion2)Camera.main.GetComponent(typeof(SmoothFollowVersion2));
            camerascript.ChangeCameraPositionBehindTheGameObject = -35;
            camerascript.rotationDamping = 2f;
        }
        else if (StageNumber == 7)
        {
            camerascript = (SmoothFollowVersion2)Camera.main.GetComponent(typeof(SmoothFollowVersion2));
            camerascript.ChangeCameraPositionBehindTheGameObject = -35;
            camerascript.rotationDamping = 2f;
        }
        else if (StageNumber == 8)
        {
            camerascript = (SmoothFollowVersion2)Camera.main.GetComponent(typeof(SmoothFollowVersion2));
            camerascript.ChangeCameraPositionBehindTheGameObject = -35;
            camerascript.rotationDamping = 2f;
        }
        else if (StageNumber == 9)
        {
            camerascript = (SmoothFollowVersion2)Camera.main.GetComponent(typeof(SmoothFollowVersion2));
            camerascript.ChangeCameraPositionBehindTheGameObject = -35;
            camerascript.rotationDamping = 1f;
        }
        else if (StageNumber == 10)
        {
            camerascript = (SmoothFollowVersion2)Camera.main.GetComponent(typeof(SmoothFollowVersion2));
            camerascript.ChangeCameraPositionBehindTheGameObject = -35;
            camerascript.rotationDamping = 2f;
        }
    }
    
    /// <summary>
    /// Camera straight behind the vehicle: zero yaw on stages 1 and 2, zero offset and rotation
    /// damping 5 on stages 3 to 10. Like SetCamStayAtAngle, it also assigns camerascript on stages
    /// 3 to 10.
    /// </summary>
    public virtual void SetCamStayAtBehind()
    {
        if (StageNumber == 1)
        {
            cameraTarget.transform.localEulerAngles = new Vector3(0, 0, 0);
        }
        else if (StageNumber == 2)
        {
            cameraTarget.transform.localEulerAngles = new Vector3(0, 0, 0);
        }
        else if (StageNumber == 3)
        {
            camerascript = (SmoothFollowVersion2)Camera.main.GetComponent(typeof(SmoothFollowVersion2));
            camerascript.ChangeCameraPositionBehindTheGameObject = 0;
            camerascript.rotationDamping = 5f;
        }
        else if (StageNumber == 4)
        {
            camerascript = (SmoothFollowVersion2)Camera.main.GetComponent(typeof(SmoothFollowVersion2));
            camerascript.ChangeCameraPositionBehindTheGameObject = 0;
            camerascript.rotationDamping = 5f;
        }
        else if (StageNumber == 5)
        {
            camerascript = (SmoothFollowVersion2)Camera.main.GetComponent(typeof(SmoothFollowVersion2));
            camerascript.ChangeCameraPositionBehindTheGameObject = 0;
            camerascript.rotationDamping = 5f;
        }
        else if (StageNumber == 6)
        {
            camerascript = (SmoothFollowVersion2)Camera.main.GetComponent(typeof(SmoothFollowVersion2));
            camerascript.ChangeCameraPositionBehindTheGameObject = 0;
            camerascript.rotationDamping = 5f;
        }
        else if (StageNumber == 7)
        {
            camerascript = (SmoothFollowVersion2)Camera.main.GetComponent(typeof(SmoothFollowVersion2));
            camerascript.ChangeCameraPositionBehindTheGameObject = 0;
            camerascript.rotationDamping = 5f;
        }
        else if (StageNumber == 8)
        {
            camerascript = (SmoothFollowVersion2)Camera.main.GetComponent(typeof(SmoothFollowVersion2));
            camerascript.ChangeCameraPositionBehindTheGameObject = 0;
            camerascript.rotationDamping = 5f;
        }
        else if (StageNumber == 9)
        {
            camerascript = (SmoothFollowVersion2)Camera.main.GetComponent(typeof(SmoothFollowVersion2));
            camerascript.ChangeCameraPositionBehindTheGameObject = 0;
            camerascript.rotationDamping = 5f;
        }
        else if (StageNumber == 10)
        {
            camerascript = (SmoothFollowVersion2)Camera.main.GetComponent(typeof(SmoothFollowVersion2));
            camerascript.ChangeCameraPositionBehindTheGameObject = 0;
            camerascript.rotationDamping = 5f;
        }
    }
    
    /// <summary>
    /// Loads the engine-sound setting, default on, into SFXOn and the button texture. FixedUpdate
    /// starts or stops the engine audio from SFXOn on its next step.
    /// </summary>
    public virtual void InitSFX()
    {
        if (PlayerPrefs.GetInt("EngineSounds", 1) != 0)
        {
            SFXOn = true;
            GUITextureSFXButton.texture = SFXOnTexture;
        }
        else
        {
            SFXOn = false;
            GUITextureSFXButton.texture = SFXOffTexture;
        }
    }
    
    /// <summary>
    /// Toggles the engine sound and saves it to "EngineSounds". Playback itself changes in
    /// FixedUpdate, not here.
    /// </summary>
    public virtual void SFX()
    {
        if (SFXOn)
        {
            SFXOn = false;
            GUITextureSFXButton.texture = SFXOffTexture;
            PlayerPrefs.SetInt("EngineSounds", 0);
        }
        else if (!(SFXOn))
        {
            SFXOn = true;
            GUITextureSFXButton.texture = SFXOnTexture;
            PlayerPrefs.SetInt("EngineSounds", 1);
        }
    }
    
    /// <summary>
    /// Declared as IEnumerator, so Unity runs it as a coroutine and it can wait after the finish
    /// line. It first handles the start and finish lines, then stage-specific camera lines, then
    /// stage-specific physics lines.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider other)
    {
        // The flag check makes only the first entry count, so driving back over the start line
        // does not restart the clock.
        if (other.gameObject.layer == layerStartline && !(StartlineCrossed))
        {
            StartTime = Time.time;
            StartlineCrossed = true;
        }
        if (other.gameObject.layer == layerFinishline && !(FinishlineCrossed))
        {
            FinishlineCrossed = true;
            // Uses the same formula as the live clock in Update, so the saved time matches the
            // final value shown.
            FinishedTime = (Time.time - StartTime) / Time.timeScale;
            SlowDownTransporter();
            // WaitForSeconds counts scaled time, so waiting timeScale × 3 scaled seconds comes to
            // about 3 real seconds whatever the timeScale is.
            yield return new WaitForSeconds(Time.timeScale * 3);
            Application.LoadLevel("Results");
        }
        if (StageNumber == 1)
        {
        }
        else if (StageNumber == 2)
        {
        }
        else if (StageNumber == 3)
        {
            // Camera lines adjust the follow offset only in angled mode; in behind mode they do
            // nothing.
            if (CamStayAtAngle)
            {
                if (other.transform.name == "CameraLineFirst")
                {
                    camerascript.ChangeCameraPositionBehindTheGameObject = -30;
                }
                else if (other.transform.name == "CameraLineSecond")
                {
                }
                else if (other.transform.name == "CameraLineThird")
                {
                    camerascript.ChangeCameraPositionBehindTheGameObject = -30;
                    camerascript.rotationDamping = 1;
                }
            }
        }
        else if (StageNumber == 4)
        {
        }
        else if (StageNumber == 5)
        {
        }
        else if (StageNumber == 6)
        {
        }
        else if (StageNumber == 7)
        {
            if (CamStayAtAngle)
            {
                if (other.transform.name == "CameraLineFirst")
                {
                    camerascript.ChangeCameraPositionBehindTheGameObject = 30;
                }
                else if (other.transform.name == "CameraLineSecond")
                {
                    camerascript.ChangeCameraPositionBehindTheGameObject = -30;
                }
                else if (other.transform.name == "CameraLineThird")
                {
                    camerascript.ChangeCameraPositionBehindTheGameObject = 30;
                }
            }
        }
        else if (StageNumber == 8)
        {
            if (CamStayAtAngle && other.transform.name == "CameraLineFirst")
            {
                camerascript.ChangeCameraPositionBehindTheGameObject = 30;
            }
        }
        else if (StageNumber == 9)
        {
        }
        else if (StageNumber == 10)
        {
        }
        if (StageNumber == 1)
        {
        }
        else if (StageNumber == 2)
        {
            // On stages 2, 4 and 6 to 9, the coroutine ends here, with no physics lines to handle.
            yield break;
        }
        else if (StageNumber == 3)
        {
            // Sets forward stiffness outright, not relative to the current value. With
            // PlayerSpringsLevel 1 it is 0.5 × (1 + 1/100 × 4) = 0.52; with level 50 it is 0.5 × 3
            // = 1.5.
            if (other.transform.name == "PhysicLineFirst")
            {
                WheelCollider[] wheels = WheelColliders;
                for (int i = 0; i < wheels.Length; i++)
                {
                    float forwardStiffness = 0.5f * (1f + PlayerPrefs.GetInt("PlayerSpringsLevel", 1) / 100f * 4f);
                    WheelFrictionCurve forwardFriction = wheels[i].forwardFriction;
                    forwardFriction.stiffness = forwardStiffness;
                    wheels[i].forwardFriction = forwardFriction;
                }
                // The extra drag holds the vehicle back until a PhysicLineReturnToNormal trigger
                // restores 0.35.
                rigidbody.drag = 0.6f;
            }
            if (other.transform.name == "PhysicLineReturnToNormal")
            {
                WheelCollider[] wheels = WheelColliders;
                for (int i = 0; i < wheels.Length; i++)
                {
                    float forwardStiffness = 0.7f * (1f + PlayerPrefs.GetInt("PlayerSpringsLevel", 1) / 100f * 4f);
                    WheelFrictionCurve forwardFriction = wheels[i].forwardFriction;
                    forwardFriction.stiffness = forwardStiffness;
                    wheels[i].forwardFriction = forwardFriction;
                }
                rigidbody.drag = 0.35f;
            }
        }
        else if (StageNumber == 4)
        {
            yield break;
        }
        else if (StageNumber == 5)
        {
            // Sets forward and sideways grip to a small fraction of normal, 0.02 × 1.04 ≈ 0.0208
            // at level 1, lightens each wheel to 0.08 and removes drag.
            if (other.transform.name == "PhysicLineFirst")
            {
                WheelCollider[] wheels = WheelColliders;
                for (int i = 0; i < wheels.Length; i++)
                {
                    float forwardStiffness = 0.02f * (1f + PlayerPrefs.GetInt("PlayerSpringsLevel", 1) / 100f * 4f);
                    WheelFrictionCurve forwardFriction = wheels[i].forwardFriction;
                    forwardFriction.stiffness = forwardStiffness;
                    wheels[i].forwardFriction = forwardFriction;
                    float sidewaysStiffness = 0.02f * (1f + PlayerPrefs.GetInt("PlayerSpringsLevel", 1) / 100f * 4f);
                    WheelFrictionCurve sidewaysFriction = wheels[i].sidewaysFriction;
                    sidewaysFriction.stiffness = sidewaysStiffness;
                    wheels[i].sidewaysFriction = sidewaysFriction;
                    wheels[i].mass = 0.08f;
                }
                rigidbody.drag = 0;
            }
            // Second zone: grip rises slightly to 0.03 × the level factor; wheel mass and drag
            // stay as in the first zone.
            if (other.transform.name == "PhysicLineSecond")
            {
                WheelCollider[] wheels = WheelColliders;
                for (int i = 0; i < wheels.Length; i++)
                {
                    float forwardStiffness = 0.03f * (1f + PlayerPrefs.GetInt("PlayerSpringsLevel", 1) / 100f * 4f);
                    WheelFrictionCurve forwardFriction = wheels[i].forwardFriction;
                    forwardFriction.stiffness = forwardStiffness;
                    wheels[i].forwardFriction = forwardFriction;
                    float sidewaysStiffness = 0.03f * (1f + PlayerPrefs.GetInt("PlayerSpringsLevel", 1) / 100f * 4f);
                    WheelFrictionCurve sidewaysFriction = wheels[i].sidewaysFriction;
                    sidewaysFriction.stiffness = sidewaysStiffness;
                    wheels[i].sidewaysFriction = sidewaysFriction;
                    wheels[i].mass = 0.08f;
                }
                rigidbody.drag = 0;
            }
            // Restores grip to 0.8 × the level factor, wheel mass 0.4 and drag 0.3. These fixed
            // values replace whatever the wheels had before the first zone.
            if (other.transform.name == "PhysicLineReturnToNormal")
            {
                WheelCollider[] wheels = WheelColliders;
                for (int i = 0; i < wheels.Length; i++)
                {
                    float forwardStiffness = 0.8f * (1f + PlayerPrefs.GetInt("PlayerSpringsLevel", 1) / 100f * 4f);
                    WheelFrictionCurve forwardFriction = wheels[i].forwardFriction;
                    forwardFriction.stiffness = forwardStiffness;
                    wheels[i].forwardFriction = forwardFriction;
                    float sidewaysStiffness = 0.8f * (1f + PlayerPrefs.GetInt("PlayerSpringsLevel", 1) / 100f * 4f);
                    WheelFrictionCurve sidewaysFriction = wheels[i].sidewaysFriction;
                    sidewaysFriction.stiffness = sidewaysStiffness;
                    wheels[i].sidewaysFriction = sidewaysFriction;
                    wheels[i].mass = 0.4f;
                }
                rigidbody.drag = 0.3f;
            }
        }
        else if (StageNumber == 6)
        {
            yield break;
        }
        else if (StageNumber == 7)
        {
            yield break;
        }
        else if (StageNumber == 8)
        {
            yield break;
        }
        else if (StageNumber == 9)
        {
            yield break;
        }
        else if (StageNumber == 10)
        {
        }
    }
    
    /// <summary>
    /// Looks up the four dust emitters by object name. setTiresDustEffects pairs each emitter with
    /// the wheel of the same position.
    /// </summary>
    public virtual void InitializeParticleEmitters()
    {
        LFDustPE = GameObject.Find("CarRengasEtuVasenDust").particleEmitter;
        RFDustPE = GameObject.Find("CarRengasEtuOikeaDust").particleEmitter;
        LRDustPE = GameObject.Find("CarRengasTakaVasenDust").particleEmitter;
        RRDustPE = GameObject.Find("CarRengasTakaOikeaDust").particleEmitter;
    }
    
    /// <summary>
    /// Sets the driving constants and scales the Inspector's rigidbody and wheel values by the
    /// stored upgrade levels. Each scaling multiplies the current value, so it relies on running
    /// only once per load.
    /// </summary>
    public virtual void InitializeTransporterPhysics()
    {
        TopSpeed = 30;
        // Drag shrinks with the engine level: level 25 halves it, level 50 brings it to zero, and
        // the default level 1 keeps 98%.
        rigidbody.drag = rigidbody.drag * (1f - PlayerPrefs.GetInt("PlayerEngineLevel", 1) / 100f * 2f);
        // 160 scaled up by the engine level: level 1 gives 163.2, level 50 gives 320. FixedUpdate
        // gives each wheel a quarter of it.
        EngineTorque = 160 * (1f + PlayerPrefs.GetInt("PlayerEngineLevel", 1) / 100f * 2f);
        {
            WheelCollider[] wheels = WheelColliders;
            for (int i = 0; i < wheels.Length; i++)
            {
                // Suspension spring scaled by 1 + level/100 × 1.5; at level 20 the authored spring
                // is multiplied by 1.3.
                float spring = wheels[i].suspensionSpring.spring * (1f + PlayerPrefs.GetInt("PlayerSpringsLevel", 1) / 100f * 1.5f);
                JointSpring suspensionSpring = wheels[i].suspensionSpring;
                suspensionSpring.spring = spring;
                wheels[i].suspensionSpring = suspensionSpring;
            }
        }
        {
            WheelCollider[] wheels = WheelColliders;
            for (int i = 0; i < wheels.Length; i++)
            {
                // Forward grip scaled by 1 + level/100 × 3, so level 10 gives 1.3 times the
                // authored stiffness.
                float forwardStiffness = wheels[i].forwardFriction.stiffness * (1f + PlayerPrefs.GetInt("PlayerSpringsLevel", 1) / 100f * 3f);
                WheelFrictionCurve forwardFriction = wheels[i].forwardFriction;
                forwardFriction.stiffness = forwardStiffness;
                wheels[i].forwardFriction = forwardFriction;
            }
        }
        CenterOfMass = -0.3f;
        // Adds to the current centre of mass, lowering it by 0.3 units.
        rigidbody.centerOfMass = rigidbody.centerOfMass + new Vector3(0, CenterOfMass, 0);
        MaxBrakeTorque = 220;
        MaxBackWardSpeed = -30;
        TurningAmount = 30;
        TurningAmountProcent = 1f;
        LerpinKaantymisKerroin = 0.15f;
        if (StageNumber == 10)
        {
            KaannoksenMaksimiKulma = 24;
        }
        else
        {
            KaannoksenMaksimiKulma = 21;
        }
    }
    
    /// <summary>
    /// Gathers the four Inspector wheels into one array for the loops in the physics setup and the
    /// trigger handlers.
    /// </summary>
    public virtual void PopulateWheelCollidersArray()
    {
        WheelColliders = new WheelCollider[4];
        WheelColliders[0] = FrontLeftWheel;
        WheelColliders[1] = FrontRightWheel;
        WheelColliders[2] = RearLeftWheel;
        WheelColliders[3] = RearRightWheel;
    }
    
    /// <summary>
    /// Called at the finish line; sets a small motor torque of 20 and brake torque of 40 on every
    /// wheel.
    /// </summary>
    public virtual void SlowDownTransporter()
    {
        int slowMotorTorque = 20;
        int slowBrakeTorque = 40;
        FrontLeftWheel.motorTorque = slowMotorTorque;
        FrontRightWheel.motorTorque = slowMotorTorque;
        RearLeftWheel.motorTorque = slowMotorTorque;
        RearRightWheel.motorTorque = slowMotorTorque;
        FrontLeftWheel.brakeTorque = slowBrakeTorque;
        FrontRightWheel.brakeTorque = slowBrakeTorque;
        RearLeftWheel.brakeTorque = slowBrakeTorque;
        RearRightWheel.brakeTorque = slowBrakeTorque;
    }
    
    /// <summary>
    /// Physics step: sets the engine pitch, works out speed and distance, picks the brake-light
    /// texture, then applies torque and steering in an order where later steps override earlier
    /// ones: pedals, then braking, then the speed limits, then no-pedal, then steering return, then
    /// dust.
    /// </summary>
    public virtual void FixedUpdate()
    {
        if (EngineAudioSource != null)
        {
            if (SFXOn)
            {
                // Pitch rises with the front wheels' average rpm: an average of 150 gives 1 +
                // 150/300 = 1.5. The result is clamped to 1..2, so reverse rpm keeps pitch at 1.
                float pitch = Mathf.Clamp(1f + (FrontLeftWheel.rpm + FrontRightWheel.rpm) / 2 / 300f, 1f, 2f);
                EngineAudioSource.pitch = pitch;
                if (!(EngineAudioSource.isPlaying))
                {
                    EngineAudioSource.Play();
                }
            }
            else if (EngineAudioSource.isPlaying && !(SFXOn))
            {
                EngineAudioSource.Stop();
            }
        }
        // Wheel circumference (2πr) times revolutions per hour divided by 1000. With radius 0.5
        // and 200 rpm: 3.14 × 12 ≈ 37.7, rounded to 38.
        CurrentSpeed = 6.2831855f * FrontLeftWheel.radius * (FrontLeftWheel.rpm * 60 / 1000);
        CurrentSpeed = Mathf.Round(CurrentSpeed);
        DistanceTravelledWithCargo += (CurrentSpeed * Time.deltaTime / 2);
        if (down)
        {
            // Shows the braking texture only when reversing against forward motion, that is, with
            // local z velocity above zero while down is held.
            if (transform.InverseTransformDirection(rigidbody.velocity).z > 0)
            {
                MatCar.mainTexture = MatCarTextureBraking;
            }
            else
            {
                MatCar.mainTexture = MatCarTextureNormal;
            }
        }
        else
        {
            MatCar.mainTexture = MatCarTextureNormal;
        }
        if (up)
        {
            // Pressing forward while CurrentSpeed is negative counts as braking, so the wheels
            // stop the backward roll before driving forward.
            if (!(CurrentSpeed >= 0))
            {
                IsBraking = true;
            }
            else
            {
                IsBraking = false;
            }
            // Spreads EngineTorque evenly over all four wheels, which makes the drive four-wheel.
            FrontLeftWheel.motorTorque = EngineTorque / 4;
            FrontRightWheel.motorTorque = EngineTorque / 4;
            RearLeftWheel.motorTorque = EngineTorque / 4;
            RearRightWheel.motorTorque = EngineTorque / 4;
        }
        // Tested after up, so when both are held, down's negative torque and its braking decision
        // win.
        if (down)
        {
            if (!(CurrentSpeed <= 0))
            {
                IsBraking = true;
            }
            else
            {
                IsBraking = false;
            }
            FrontLeftWheel.motorTorque = EngineTorque / -4;
            FrontRightWheel.motorTorque = EngineTorque / -4;
            RearLeftWheel.motorTorque = EngineTorque / -4;
            RearRightWheel.motorTorque = EngineTorque / -4;
        }
        if (SteeringMode == SteeringModeType.Arrows)
        {
            if (left)
            {
                // Eases each front wheel toward the arrow-mode limit by 15% of the gap per step.
                // If both left and right are held, right runs last and wins.
                FrontLeftWheel.steerAngle = Mathf.Lerp(FrontLeftWheel.steerAngle, -KaannoksenMaksimiKulma, LerpinKaantymisKerroin);
                FrontRightWheel.steerAngle = Mathf.Lerp(FrontRightWheel.steerAngle, -KaannoksenMaksimiKulma, LerpinKaantymisKerroin);
            }
            if (right)
            {
                FrontLeftWheel.steerAngle = Mathf.Lerp(FrontLeftWheel.steerAngle, KaannoksenMaksimiKulma, LerpinKaantymisKerroin);
                FrontRightWheel.steerAngle = Mathf.Lerp(FrontRightWheel.steerAngle, KaannoksenMaksimiKulma, LerpinKaantymisKerroin);
            }
        }
        else if (SteeringMode == SteeringModeType.Wheel)
        {
            // Sets the angle directly from the wheel's ratio. Because left and right are false in
            // wheel mode unless the TouchManager sets them, the return-to-centre step below then
            // pulls it 15% toward zero: a ratio of 0.5 gives 15 degrees, which ends the step at
            // 12.75.
            FrontLeftWheel.steerAngle = TurningAmount * TurningRatio;
            FrontRightWheel.steerAngle = TurningAmount * TurningRatio;
        }
        // While braking, drive torque is cleared and all four wheels get MaxBrakeTorque (220);
        // otherwise brakes are fully released.
        if (IsBraking)
        {
            FrontLeftWheel.motorTorque = 0;
            FrontRightWheel.motorTorque = 0;
            RearLeftWheel.motorTorque = 0;
            RearRightWheel.motorTorque = 0;
            FrontLeftWheel.brakeTorque = MaxBrakeTorque;
            FrontRightWheel.brakeTorque = MaxBrakeTorque;
            RearLeftWheel.brakeTorque = MaxBrakeTorque;
            RearRightWheel.brakeTorque = MaxBrakeTorque;
        }
        else
        {
            FrontLeftWheel.brakeTorque = 0;
            FrontRightWheel.brakeTorque = 0;
            RearLeftWheel.brakeTorque = 0;
            RearRightWheel.brakeTorque = 0;
        }
        // Cuts drive torque outside the −30..30 speed range, after the pedal steps. Braking torque
        // is not affected.
        if (CurrentSpeed > TopSpeed || !(CurrentSpeed >= MaxBackWardSpeed))
        {
            FrontLeftWheel.motorTorque = 0;
            FrontRightWheel.motorTorque = 0;
            RearLeftWheel.motorTorque = 0;
            RearRightWheel.motorTorque = 0;
        }
        // With no pedal held, both drive and the braking flag are cleared, so the car rolls freely
        // from the next step on.
        if (!(up) && !(down))
        {
            IsBraking = false;
            FrontLeftWheel.motorTorque = 0;
            FrontRightWheel.motorTorque = 0;
            RearLeftWheel.motorTorque = 0;
            RearRightWheel.motorTorque = 0;
        }
        // With no steer arrow held, the front wheels ease back toward straight by the same 15% per
        // step.
        if (!(left) && !(right))
        {
            FrontLeftWheel.steerAngle = Mathf.Lerp(FrontLeftWheel.steerAngle, 0, LerpinKaantymisKerroin);
            FrontRightWheel.steerAngle = Mathf.Lerp(FrontRightWheel.steerAngle, 0, LerpinKaantymisKerroin);
        }
        setTiresDustEffects();
    }
    
    /// <summary>
    /// Runs when the object is disabled, including when the scene is unloaded for Results,
    /// SelectStage or a restart, so the run result is stored before the scene changes.
    /// </summary>
    public virtual void OnDisable()
    {
        UpdatePP();
    }
    
    /// <summary>
    /// Records a successful delivery only if the finish line was crossed and no cargo drop was
    /// flagged. Keys are built from stage and level, for example "Stage3Level2BestTime".
    /// </summary>
    public virtual void UpdatePP()
    {
        if (FinishlineCrossed && !(cargoDropped))
        {
            PlayerPrefs.SetInt("CargoArrived", 1);
            PlayerPrefs.SetFloat("DistanceTravelledWithCargo", DistanceTravelledWithCargo);
            PlayerPrefs.SetFloat("FinishedTime", FinishedTime);
            PlayerPrefs.SetInt("Stage" + StageNumber + "Level" + LevelNumber + "Succeeded", 1);
            // 10000 stands in when no best time is stored yet, so the first finish always beats
            // it.
            float bestTime = PlayerPrefs.GetFloat("Stage" + StageNumber + "Level" + LevelNumber + "BestTime", 10000);
            // A strictly faster time replaces the stored best and raises the NewBestTime flag. An
            // equal time leaves both unchanged.
            if (!(bestTime <= FinishedTime))
            {
                PlayerPrefs.SetFloat("Stage" + StageNumber + "Level" + LevelNumber + "BestTime", FinishedTime);
                PlayerPrefs.SetInt("NewBestTime", 1);
            }
        }
    }
    
    /// <summary>
    /// Each emitter emits only while its wheel touches the ground and slips forward by more than 1
    /// in either direction; airborne or gripping wheels stop their dust.
    /// </summary>
    public virtual void setTiresDustEffects()
    {
        if (RearLeftWheel.GetGroundHit(out groundHit))
        {
            if (!(Mathf.Abs(groundHit.forwardSlip) <= 1))
            {
                LRDustPE.emit = true;
            }
            else
            {
                LRDustPE.emit = false;
            }
        }
        else
        {
            LRDustPE.emit = false;
        }
        if (RearRightWheel.GetGroundHit(out groundHit))
        {
            if (!(Mathf.Abs(groundHit.forwardSlip) <= 1))
            {
                RRDustPE.emit = true;
            }
            else
            {
                RRDustPE.emit = false;
            }
        }
        else
        {
            RRDustPE.emit = false;
        }
        if (FrontLeftWheel.GetGroundHit(out groundHit))
        {
            if (!(Mathf.Abs(groundHit.forwardSlip) <= 1))
            {
                LFDustPE.emit = true;
            }
            else
            {
                LFDustPE.emit = false;
            }
        }
        else
        {
            LFDustPE.emit = false;
        }
        if (FrontRightWheel.GetGroundHit(out groundHit))
        {
            if (!(Mathf.Abs(groundHit.forwardSlip) <= 1))
            {
                RFDustPE.emit = true;
            }
            else
            {
                RFDustPE.emit = false;
            }
        }
        else
        {
            RFDustPE.emit = false;
        }
    }
    
    /// <summary>
    /// Spawns the cargo for the stored stage and level at fixed world positions and rotations.
    /// Stages 2 and 3 share one layout, and stages 4 to 10 share another. A stage outside 1 to 10
    /// or a level outside 1 to 7 spawns nothing.
    /// </summary>
    public virtual void InstantiateCargoPrefabs()
    {
        if (StageNumber == 1)
        {
            if (LevelNumber == 1)
            {
                Instantiate(WoodCrateSmall, new Vector3(42.25f, 4, 24), Quaternion.Euler(0, 22.89f, 0));
                Instantiate(WoodCrateMedium, new Vector3(42.877f, 4, 24.217f), Quaternion.Euler(0, 22.89f, 0));
                Instantiate(WoodCrateMedium, new Vector3(42.42f, 4, 23.72f), Quaternion.Euler(0, 22.89f, 0));
            }
            else if (LevelNumber == 2)
            {
                Instantiate(Log, new Vector3(42.44f, 4, 23.41f), Quaternion.Euler(90, 0, 0));
            }
            else if (LevelNumber == 3)
            {
                Instantiate(ConcretePipe, new Vector3(42.44f, 3, 23.64f), Quaternion.Euler(0, 24, 0));
            }
            else if (LevelNumber == 4)
            {
                Instantiate(LogLong, new Vector3(42.06f, 3, 23.63f), Quaternion.Euler(0, 24.19f, 0));
                Instantiate(LogLong, new Vector3(42.49f, 3, 23.44f), Quaternion.Euler(0, 24.19f, 0));
            }
            else if (LevelNumber == 5)
            {
                Instantiate(WoodCrateMedium, new Vector3(42.39f, 2, 24.41f), Quaternion.Euler(0, 22.89f, 0));
                Instantiate(WoodCrateMedium, new Vector3(42.84f, 2, 24.12f), Quaternion.Euler(0, 22.89f, 0));
                Instantiate(WoodCrateMedium, new Vector3(42.13f, 2, 23.81f), Quaternion.Euler(0, 22.89f, 0));
                Instantiate(WoodCrateMedium, new Vector3(42.61f, 2, 23.64f), Quaternion.Euler(0, 22.89f, 0));
                Instantiate(WoodCrateSmall, new Vector3(42.22f, 4, 24.05f), Quaternion.Euler(0, 22.89f, 0));
                Instantiate(WoodCrateSmall, new Vector3(42.64f, 4, 23.81f), Quaternion.Euler(0, 22.89f, 0));
            }
            else if (LevelNumber == 6)
            {
                Instantiate(LogTall, new Vector3(42.52f, 4, 24.32f), Quaternion.Euler(-90, 0, 0));
            }
            else if (LevelNumber == 7)
            {
                // Four lockers in two stacks of two: the second pair repeats the first pair's x
                // and z at height 2.5 instead of 2.
                Instantiate(Locker, new Vector3(41.66f, 2, 22.61f), Quaternion.Euler(0, -66, -90));
                Instantiate(Locker, new Vector3(42.08f, 2, 22.42f), Quaternion.Euler(0, -66, -90));
                Instantiate(Locker, new Vector3(41.66f, 2.5f, 22.61f), Quaternion.Euler(0, -66, -90));
                Instantiate(Locker, new Vector3(42.08f, 2.5f, 22.42f), Quaternion.Euler(0, -66, -90));
            }
        }
        else if (StageNumber == 2)
        {
            if (LevelNumber == 1)
            {
                Instantiate(WoodCrateSmall, new Vector3(60.36f, 4, 26.81f), Quaternion.Euler(0, 65.18f, 0));
                Instantiate(WoodCrateMedium, new Vector3(60.92f, 4, 26.76f), Quaternion.Euler(0, 65.18f, 0));
                Instantiate(WoodCrateMedium, new Vector3(60.8f, 4, 26.1f), Quaternion.Euler(0, 61.2f, 0));
            }
            else if (LevelNumber == 2)
            {
                Instantiate(Log, new Vector3(60.73f, 4, 26.16f), Quaternion.Euler(90, 0, 0));
            }
            else if (LevelNumber == 3)
            {
                Instantiate(ConcretePipe, new Vector3(60.76f, 3, 26.4f), Quaternion.Euler(0, 336, 0));
            }
            else if (LevelNumber == 4)
            {
                Instantiate(LogLong, new Vector3(60.62f, 3, 26.13f), Quaternion.Euler(0, 335.93f, 0));
                Instantiate(LogLong, new Vector3(61.12f, 3, 26.35f), Quaternion.Euler(0, 335.93f, 0));
            }
            else if (LevelNumber == 5)
            {
                Instantiate(WoodCrateMedium, new Vector3(60.33f, 2, 26.86f), Quaternion.Euler(0, 65.91f, 0));
                Instantiate(WoodCrateMedium, new Vector3(60.82f, 2, 27), Quaternion.Euler(0, 65.91f, 0));
                Instantiate(WoodCrateMedium, new Vector3(60.55f, 2, 26.35f), Quaternion.Euler(0, 65.91f, 0));
                Instantiate(WoodCrateMedium, new Vector3(61.07f, 2, 26.47f), Quaternion.Euler(0, 65.91f, 0));
                Instantiate(WoodCrateSmall, new Vector3(60.45f, 4, 26.76f), Quaternion.Euler(0, 24.5f, 0));
                Instantiate(WoodCrateSmall, new Vector3(60.95f, 4, 26.5f), Quaternion.Euler(0, 24.5f, 0));
            }
            else if (LevelNumber == 6)
            {
                Instantiate(LogTall, new Vector3(60.72f, 4, 26.38f), Quaternion.Euler(90, 0, 0));
            }
            else if (LevelNumber == 7)
            {
                Instantiate(Locker, new Vector3(61.51f, 2, 25.38f), Quaternion.Euler(0, -114, -90));
                Instantiate(Locker, new Vector3(61.07f, 2, 25.18f), Quaternion.Euler(0, -114, -90));
                Instantiate(Locker, new Vector3(61.51f, 2.5f, 25.38f), Quaternion.Euler(0, -114, -90));
                Instantiate(Locker, new Vector3(61.07f, 2.5f, 25.18f), Quaternion.Euler(0, -114, -90));
            }
        }
        else if (StageNumber == 3)
        {
            if (LevelNumber == 1)
            {
                Instantiate(WoodCrateSmall, new Vector3(60.36f, 4, 26.81f), Quaternion.Euler(0, 65.18f, 0));
                Instantiate(WoodCrateMedium, new Vector3(60.92f, 4, 26.76f), Quaternion.Euler(0, 65.18f, 0));
                Instantiate(WoodCrateMedium, new Vector3(60.8f, 4, 26.1f), Quaternion.Euler(0, 61.2f, 0));
            }
            else if (LevelNumber == 2)
            {
                Instantiate(Log, new Vector3(60.73f, 4, 26.16f), Quaternion.Euler(90, 0, 0));
            }
            else if (LevelNumber == 3)
            {
                Instantiate(ConcretePipe, new Vector3(60.76f, 3, 26.4f), Quaternion.Euler(0, 336, 0));
            }
            else if (LevelNumber == 4)
            {
                Instantiate(LogLong, new Vector3(60.62f, 3, 26.13f), Quaternion.Euler(0, 335.93f, 0));
                Instantiate(LogLong, new Vector3(61.12f, 3, 26.35f), Quaternion.Euler(0, 335.93f, 0));
            }
            else if (LevelNumber == 5)
            {
                Instantiate(WoodCrateMedium, new Vector3(60.33f, 2, 26.86f), Quaternion.Euler(0, 65.91f, 0));
                Instantiate(WoodCrateMedium, new Vector3(60.82f, 2, 27), Quaternion.Euler(0, 65.91f, 0));
                Instantiate(WoodCrateMedium, new Vector3(60.55f, 2, 26.35f), Quaternion.Euler(0, 65.91f, 0));
                Instantiate(WoodCrateMedium, new Vector3(61.07f, 2, 26.47f), Quaternion.Euler(0, 65.91f, 0));
                Instantiate(WoodCrateSmall, new Vector3(60.45f, 4, 26.76f), Quaternion.Euler(0, 24.5f, 0));
                Instantiate(WoodCrateSmall, new Vector3(60.95f, 4, 26.5f), Quaternion.Euler(0, 24.5f, 0));
            }
            else if (LevelNumber == 6)
            {
                Instantiate(LogTall, new Vector3(60.72f, 4, 26.38f), Quaternion.Euler(90, 0, 0));
            }
            else if (LevelNumber == 7)
            {
                Instantiate(Locker, new Vector3(61.51f, 2, 25.38f), Quaternion.Euler(0, -114, -90));
                Instantiate(Locker, new Vector3(61.07f, 2, 25.18f), Quaternion.Euler(0, -114, -90));
                Instantiate(Locker, new Vector3(61.51f, 2.5f, 25.38f), Quaternion.Euler(0, -114, -90));
                Instantiate(Locker, new Vector3(61.07f, 2.5f, 25.18f), Quaternion.Euler(0, -114, -90));
            }
        }
        else if (StageNumber == 4)
        {
            if (LevelNumber == 1)
            {
                Instantiate(WoodCrateSmall, new Vector3(47.4f, 4, 27.06f), Quaternion.Euler(0, 24.5f, 0));
                Instantiate(WoodCrateSmall, new Vector3(47.74f, 4, 26.62f), Quaternion.Euler(0, 24.5f, 0));
                Instantiate(WoodCrateMedium, new Vector3(47.41f, 4, 26.19f), Quaternion.Euler(0, 24.5f, 0));
            }
            else if (LevelNumber == 2)
            {
                Instantiate(Log, new Vector3(47.6f, 4, 26.39f), Quaternion.Euler(90, 0, 0));
            }
            else if (LevelNumber == 3)
            {
                Instantiate(ConcretePipe, new Vector3(47.61f, 3, 26.44f), Quaternion.Euler(0, 0, 0));
            }
            else if (LevelNumber == 4)
            {
                Instantiate(LogLong, new Vector3(47.33f, 3, 26.13f), Quaternion.Euler(0, 0, 0));
                Instantiate(LogLong, new Vector3(47.81f, 3, 26.13f), Quaternion.Euler(0, 0, 0));
            }
            else if (LevelNumber == 5)
            {
                // On stages 4 to 10, level 5 spawns four medium crates and one small crate, all at
                // height 2 and unrotated.
                Instantiate(WoodCrateMedium, new Vector3(47.31f, 2, 26.62f), Quaternion.Euler(0, 0, 0));
                Instantiate(WoodCrateMedium, new Vector3(47.83f, 2, 26.65f), Quaternion.Euler(0, 0, 0));
                Instantiate(WoodCrateMedium, new Vector3(47.32f, 2, 26.11f), Quaternion.Euler(0, 0, 0));
                Instantiate(WoodCrateMedium, new Vector3(47.83f, 2, 26.11f), Quaternion.Euler(0, 0, 0));
                Instantiate(WoodCrateSmall, new Vector3(47.56f, 2, 27.13f), Quaternion.Euler(0, 0, 0));
            }
            else if (LevelNumber == 6)
            {
                Instantiate(LogTall, new Vector3(47.58f, 4, 26.4f), Quaternion.Euler(90, 0, 0));
            }
            else if (LevelNumber == 7)
            {
                Instantiate(Locker, new Vector3(47.3f, 2, 25.2f), Quaternion.Euler(0, -90, -90));
                Instantiate(Locker, new Vector3(47.77f, 2, 25.26f), Quaternion.Euler(0, -90, -90));
                Instantiate(Locker, new Vector3(47.3f, 2.5f, 25.2f), Quaternion.Euler(0, -90, -90));
                Instantiate(Locker, new Vector3(47.77f, 2.5f, 25.26f), Quaternion.Euler(0, -90, -90));
            }
        }
        else if (StageNumber == 5)
        {
            if (LevelNumber == 1)
            {
                Instantiate(WoodCrateSmall, new Vector3(47.4f, 4, 27.06f), Quaternion.Euler(0, 24.5f, 0));
                Instantiate(WoodCrateSmall, new Vector3(47.74f, 4, 26.62f), Quaternion.Euler(0, 24.5f, 0));
                Instantiate(WoodCrateMedium, new Vector3(47.41f, 4, 26.19f), Quaternion.Euler(0, 24.5f, 0));
            }
            else if (LevelNumber == 2)
            {
                Instantiate(Log, new Vector3(47.6f, 4, 26.39f), Quaternion.Euler(90, 0, 0));
            }
            else if (LevelNumber == 3)
            {
                Instantiate(ConcretePipe, new Vector3(47.61f, 3, 26.44f), Quaternion.Euler(0, 0, 0));
            }
            else if (LevelNumber == 4)
            {
                Instantiate(LogLong, new Vector3(47.33f, 3, 26.13f), Quaternion.Euler(0, 0, 0));
                Instantiate(LogLong, new Vector3(47.81f, 3, 26.13f), Quaternion.Euler(0, 0, 0));
            }
            else if (LevelNumber == 5)
            {
                Instantiate(WoodCrateMedium, new Vector3(47.31f, 2, 26.62f), Quaternion.Euler(0, 0, 0));
                Instantiate(WoodCrateMedium, new Vector3(47.83f, 2, 26.65f), Quaternion.Euler(0, 0, 0));
                Instantiate(WoodCrateMedium, new Vector3(47.32f, 2, 26.11f), Quaternion.Euler(0, 0, 0));
                Instantiate(WoodCrateMedium, new Vector3(47.83f, 2, 26.11f), Quaternion.Euler(0, 0, 0));
                Instantiate(WoodCrateSmall, new Vector3(47.56f, 2, 27.13f), Quaternion.Euler(0, 0, 0));
            }
            else if (LevelNumber == 6)
            {
                Instantiate(LogTall, new Vector3(47.58f, 4, 26.4f), Quaternion.Euler(90, 0, 0));
            }
            else if (LevelNumber == 7)
            {
                Instantiate(Locker, new Vector3(47.3f, 2, 25.2f), Quaternion.Euler(0, -90, -90));
                Instantiate(Locker, new Vector3(47.77f, 2, 25.26f), Quaternion.Euler(0, -90, -90));
                Instantiate(Locker, new Vector3(47.3f, 2.5f, 25.2f), Quaternion.Euler(0, -90, -90));
                Instantiate(Locker, new Vector3(47.77f, 2.5f, 25.26f), Quaternion.Euler(0, -90, -90));
            }
        }
        else if (StageNumber == 6)
        {
            if (LevelNumber == 1)
            {
                Instantiate(WoodCrateSmall, new Vector3(47.4f, 4, 27.06f), Quaternion.Euler(0, 24.5f, 0));
                Instantiate(WoodCrateSmall, new Vector3(47.74f, 4, 26.62f), Quaternion.Euler(0, 24.5f, 0));
                Instantiate(WoodCrateMedium, new Vector3(47.41f, 4, 26.19f), Quaternion.Euler(0, 24.5f, 0));
            }
            else if (LevelNumber == 2)
            {
                Instantiate(Log, new Vector3(47.6f, 4, 26.39f), Quaternion.Euler(90, 0, 0));
            }
            else if (LevelNumber == 3)
            {
                Instantiate(ConcretePipe, new Vector3(47.61f, 3, 26.44f), Quaternion.Euler(0, 0, 0));
            }
            else if (LevelNumber == 4)
            {
                Instantiate(LogLong, new Vector3(47.33f, 3, 26.13f), Quaternion.Euler(0, 0, 0));
                Instantiate(LogLong, new Vector3(47.81f, 3, 26.13f), Quaternion.Euler(0, 0, 0));
            }
            else if (LevelNumber == 5)
            {
                Instantiate(WoodCrateMedium, new Vector3(47.31f, 2, 26.62f), Quaternion.Euler(0, 0, 0));
                Instantiate(WoodCrateMedium, new Vector3(47.83f, 2, 26.65f), Quaternion.Euler(0, 0, 0));
                Instantiate(WoodCrateMedium, new Vector3(47.32f, 2, 26.11f), Quaternion.Euler(0, 0, 0));
                Instantiate(WoodCrateMedium, new Vector3(47.83f, 2, 26.11f), Quaternion.Euler(0, 0, 0));
                Instantiate(WoodCrateSmall, new Vector3(47.56f, 2, 27.13f), Quaternion.Euler(0, 0, 0));
            }
            else if (LevelNumber == 6)
            {
                Instantiate(LogTall, new Vector3(47.58f, 4, 26.4f), Quaternion.Euler(90, 0, 0));
            }
            else if (LevelNumber == 7)
            {
                Instantiate(Locker, new Vector3(47.3f, 2, 25.2f), Quaternion.Euler(0, -90, -90));
                Instantiate(Locker, new Vector3(47.77f, 2, 25.26f), Quaternion.Euler(0, -90, -90));
                Instantiate(Locker, new Vector3(47.3f, 2.5f, 25.2f), Quaternion.Euler(0, -90, -90));
                Instantiate(Locker, new Vector3(47.77f, 2.5f, 25.26f), Quaternion.Euler(0, -90, -90));
            }
        }
        else if (StageNumber == 7)
        {
            if (LevelNumber == 1)
            {
                Instantiate(WoodCrateSmall, new Vector3(47.4f, 4, 27.06f), Quaternion.Euler(0, 24.5f, 0));
                Instantiate(WoodCrateSmall, new Vector3(47.74f, 4, 26.62f), Quaternion.Euler(0, 24.5f, 0));
                Instantiate(WoodCrateMedium, new Vector3(47.41f, 4, 26.19f), Quaternion.Euler(0, 24.5f, 0));
            }
            else if (LevelNumber == 2)
            {
                Instantiate(Log, new Vector3(47.6f, 4, 26.39f), Quaternion.Euler(90, 0, 0));
            }
            else if (LevelNumber == 3)
            {
                Instantiate(ConcretePipe, new Vector3(47.61f, 3, 26.44f), Quaternion.Euler(0, 0, 0));
            }
            else if (LevelNumber == 4)
            {
                Instantiate(LogLong, new Vector3(47.33f, 3, 26.13f), Quaternion.Euler(0, 0, 0));
                Instantiate(LogLong, new Vector3(47.81f, 3, 26.13f), Quaternion.Euler(0, 0, 0));
            }
            else if (LevelNumber == 5)
            {
                Instantiate(WoodCrateMedium, new Vector3(47.31f, 2, 26.62f), Quaternion.Euler(0, 0, 0));
                Instantiate(WoodCrateMedium, new Vector3(47.83f, 2, 26.65f), Quaternion.Euler(0, 0, 0));
                Instantiate(WoodCrateMedium, new Vector3(47.32f, 2, 26.11f), Quaternion.Euler(0, 0, 0));
                Instantiate(WoodCrateMedium, new Vector3(47.83f, 2, 26.11f), Quaternion.Euler(0, 0, 0));
                Instantiate(WoodCrateSmall, new Vector3(47.56f, 2, 27.13f), Quaternion.Euler(0, 0, 0));
            }
            else if (LevelNumber == 6)
            {
                Instantiate(LogTall, new Vector3(47.58f, 4, 26.4f), Quaternion.Euler(90, 0, 0));
            }
            else if (LevelNumber == 7)
            {
                Instantiate(Locker, new Vector3(47.3f, 2, 25.2f), Quaternion.Euler(0, -90, -90));
                Instantiate(Locker, new Vector3(47.77f, 2, 25.26f), Quaternion.Euler(0, -90, -90));
                Instantiate(Locker, new Vector3(47.3f, 2.5f, 25.2f), Quaternion.Euler(0, -90, -90));
                Instantiate(Locker, new Vector3(47.77f, 2.5f, 25.26f), Quaternion.Euler(0, -90, -90));
            }
        }
        else if (StageNumber == 8)
        {
            if (LevelNumber == 1)
            {
                Instantiate(WoodCrateSmall, new Vector3(47.4f, 4, 27.06f), Quaternion.Euler(0, 24.5f, 0));
                Instantiate(WoodCrateSmall, new Vector3(47.74f, 4, 26.62f), Quaternion.Euler(0, 24.5f, 0));
                Instantiate(WoodCrateMedium, new Vector3(47.41f, 4, 26.19f), Quaternion.Euler(0, 24.5f, 0));
            }
            else if (LevelNumber == 2)
            {
                Instantiate(Log, new Vector3(47.6f, 4, 26.39f), Quaternion.Euler(90, 0, 0));
            }
            else if (LevelNumber == 3)
            {
                Instantiate(ConcretePipe, new Vector3(47.61f, 3, 26.44f), Quaternion.Euler(0, 0, 0));
            }
            else if (LevelNumber == 4)
            {
                Instantiate(LogLong, new Vector3(47.33f, 3, 26.13f), Quaternion.Euler(0, 0, 0));
                Instantiate(LogLong, new Vector3(47.81f, 3, 26.13f), Quaternion.Euler(0, 0, 0));
            }
            else if (LevelNumber == 5)
            {
                Instantiate(WoodCrateMedium, new Vector3(47.31f, 2, 26.62f), Quaternion.Euler(0, 0, 0));
                Instantiate(WoodCrateMedium, new Vector3(47.83f, 2, 26.65f), Quaternion.Euler(0, 0, 0));
                Instantiate(WoodCrateMedium, new Vector3(47.32f, 2, 26.11f), Quaternion.Euler(0, 0, 0));
                Instantiate(WoodCrateMedium, new Vector3(47.83f, 2, 26.11f), Quaternion.Euler(0, 0, 0));
                Instantiate(WoodCrateSmall, new Vector3(47.56f, 2, 27.13f), Quaternion.Euler(0, 0, 0));
            }
            else if (LevelNumber == 6)
            {
                Instantiate(LogTall, new Vector3(47.58f, 4, 26.4f), Quaternion.Euler(90, 0, 0));
            }
            else if (LevelNumber == 7)
            {
                Instantiate(Locker, new Vector3(47.3f, 2, 25.2f), Quaternion.Euler(0, -90, -90));
                Instantiate(Locker, new Vector3(47.77f, 2, 25.26f), Quaternion.Euler(0, -90, -90));
                Instantiate(Locker, new Vector3(47.3f, 2.5f, 25.2f), Quaternion.Euler(0, -90, -90));
                Instantiate(Locker, new Vector3(47.77f, 2.5f, 25.26f), Quaternion.Euler(0, -90, -90));
            }
        }
        else if (StageNumber == 9)
        {
            if (LevelNumber == 1)
            {
                Instantiate(WoodCrateSmall, new Vector3(47.4f, 4, 27.06f), Quaternion.Euler(0, 24.5f, 0));
                Instantiate(WoodCrateSmall, new Vector3(47.74f, 4, 26.62f), Quaternion.Euler(0, 24.5f, 0));
                Instantiate(WoodCrateMedium, new Vector3(47.41f, 4, 26.19f), Quaternion.Euler(0, 24.5f, 0));
            }
            else if (LevelNumber == 2)
            {
                Instantiate(Log, new Vector3(47.6f, 4, 26.39f), Quaternion.Euler(90, 0, 0));
            }
            else if (LevelNumber == 3)
            {
                Instantiate(ConcretePipe, new Vector3(47.61f, 3, 26.44f), Quaternion.Euler(0, 0, 0));
            }
            else if (LevelNumber == 4)
            {
                Instantiate(LogLong, new Vector3(47.33f, 3, 26.13f), Quaternion.Euler(0, 0, 0));
                Instantiate(LogLong, new Vector3(47.81f, 3, 26.13f), Quaternion.Euler(0, 0, 0));
            }
            else if (LevelNumber == 5)
            {
                Instantiate(WoodCrateMedium, new Vector3(47.31f, 2, 26.62f), Quaternion.Euler(0, 0, 0));
                Instantiate(WoodCrateMedium, new Vector3(47.83f, 2, 26.65f), Quaternion.Euler(0, 0, 0));
                Instantiate(WoodCrateMedium, new Vector3(47.32f, 2, 26.11f), Quaternion.Euler(0, 0, 0));
                Instantiate(WoodCrateMedium, new Vector3(47.83f, 2, 26.11f), Quaternion.Euler(0, 0, 0));
                Instantiate(WoodCrateSmall, new Vector3(47.56f, 2, 27.13f), Quaternion.Euler(0, 0, 0));
            }
            else if (LevelNumber == 6)
            {
                Instantiate(LogTall, new Vector3(47.58f, 4, 26.4f), Quaternion.Euler(90, 0, 0));
            }
            else if (LevelNumber == 7)
            {
                Instantiate(Locker, new Vector3(47.3f, 2, 25.2f), Quaternion.Euler(0, -90, -90));
                Instantiate(Locker, new Vector3(47.77f, 2, 25.26f), Quaternion.Euler(0, -90, -90));
                Instantiate(Locker, new Vector3(47.3f, 2.5f, 25.2f), Quaternion.Euler(0, -90, -90));
                Instantiate(Locker, new Vector3(47.77f, 2.5f, 25.26f), Quaternion.Euler(0, -90, -90));
            }
        }
        else if (StageNumber == 10)
        {
            if (LevelNumber == 1)
            {
                Instantiate(WoodCrateSmall, new Vector3(47.4f, 4, 27.06f), Quaternion.Euler(0, 24.5f, 0));
                Instantiate(WoodCrateSmall, new Vector3(47.74f, 4, 26.62f), Quaternion.Euler(0, 24.5f, 0));
                Instantiate(WoodCrateMedium, new Vector3(47.41f, 4, 26.19f), Quaternion.Euler(0, 24.5f, 0));
            }
            else if (LevelNumber == 2)
            {
                Instantiate(Log, new Vector3(47.6f, 4, 26.39f), Quaternion.Euler(90, 0, 0));
            }
            else if (LevelNumber == 3)
            {
                Instantiate(ConcretePipe, new Vector3(47.61f, 3, 26.44f), Quaternion.Euler(0, 0, 0));
            }
            else if (LevelNumber == 4)
            {
                Instantiate(LogLong, new Vector3(47.33f, 3, 26.13f), Quaternion.Euler(0, 0, 0));
                Instantiate(LogLong, new Vector3(47.81f, 3, 26.13f), Quaternion.Euler(0, 0, 0));
            }
            else if (LevelNumber == 5)
            {
                Instantiate(WoodCrateMedium, new Vector3(47.31f, 2, 26.62f), Quaternion.Euler(0, 0, 0));
                Instantiate(WoodCrateMedium, new Vector3(47.83f, 2, 26.65f), Quaternion.Euler(0, 0, 0));
                Instantiate(WoodCrateMedium, new Vector3(47.32f, 2, 26.11f), Quaternion.Euler(0, 0, 0));
                Instantiate(WoodCrateMedium, new Vector3(47.83f, 2, 26.11f), Quaternion.Euler(0, 0, 0));
                Instantiate(WoodCrateSmall, new Vector3(47.56f, 2, 27.13f), Quaternion.Euler(0, 0, 0));
            }
            else if (LevelNumber == 6)
            {
                Instantiate(LogTall, new Vector3(47.58f, 4, 26.4f), Quaternion.Euler(90, 0, 0));
            }
            else if (LevelNumber == 7)
            {
                Instantiate(Locker, new Vector3(47.3f, 2, 25.2f), Quaternion.Euler(0, -90, -90));
                Instantiate(Locker, new Vector3(47.77f, 2, 25.26f), Quaternion.Euler(0, -90, -90));
                Instantiate(Locker, new Vector3(47.3f, 2.5f, 25.2f), Quaternion.Euler(0, -90, -90));
                Instantiate(Locker, new Vector3(47.77f, 2.5f, 25.26f), Quaternion.Euler(0, -90, -90));
            }
        }
    }
    
    /// <summary>
    /// Resizes each listed GUITexture in proportion to the screen width against an 800-pixel
    /// reference. On a 1600-pixel-wide screen, a 256-pixel inset becomes 512. Only width and height
    /// change; inset offsets keep their authored values.
    /// </summary>
    public virtual void ScaleGUITextures()
    {
        float referenceWidth = 800;
        float scale = Screen.width / referenceWidth;
        foreach (GUITexture gt in listAllGts)
        {
            float scaledWidth = gt.pixelInset.width * scale;
            // pixelInset is a Rect struct returned by value, so it is copied, edited and assigned
            // back for each dimension.
            Rect inset = gt.pixelInset;
            inset.width = scaledWidth;
            gt.pixelInset = inset;
            float scaledHeight = gt.pixelInset.height * scale;
            inset = gt.pixelInset;
            inset.height = scaledHeight;
            gt.pixelInset = inset;
        }
    }
    
    public virtual void SetPlayerPreferencesForTestingPurposes()
    {
    }
}
