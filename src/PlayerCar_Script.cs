/*
 * Drives a four-wheeled rigidbody car from on-screen touch pedals or the Vertical and Horizontal
 * axes, and counts laps through named trigger volumes. Update turns touches into four held flags
 * each frame. FixedUpdate reads those flags, derives speed and engine RPM from wheel spin, and
 * applies either rear drive torque or four-wheel braking, then dust, brake audio and speed-scaled
 * steering. Awake looks up the named emitters and pedals before Start adds the brake AudioSource.
 */
using System;
using Boo;
using Boo.Lang;
using UnityEngine;
using UnityEngine.UI;
using UnityScript;
using UnityScript.Lang;

[Serializable]
public class PlayerCar_Script : MonoBehaviour
{
	public WheelCollider FrontLeftWheel;

	public WheelCollider FrontRightWheel;

	public WheelCollider RearLeftWheel;

	public WheelCollider RearRightWheel;

	/// <summary>
	/// Indexed by CurrentGear on every physics step, both to divide torque and to derive EngineRPM,
	/// so CurrentGear must stay inside this array.
	/// </summary>
	public float[] GearRatio;

	public int CurrentGear;

	public float EngineTorque;

	public float MaxEngineRPM;

	public float MinEngineRPM;

	public float MaxSpeed;

	public float MaxBrakeTorque;

	public float TurningAmount;

	public float TurningAmountProcent;

	private float EngineRPM;

	public float MaxBackWardSpeed;

	public float vehicleCenterOfMass;

	public int AccEffectLimit;

	public float CurrentSpeed;

	private bool IsBraking;

	private bool IsGrounding;

	private AudioSource BrakeAudioSource;

	public AudioClip BrakeSound;

	public GameObject BrakeLights;

	public Material BrakingMaterial;

	public Material StandardBackLightsMaterial;

	public GUITexture gasButton;

	public GUITexture brakeButton;

	public GUITexture leftButton;

	public GUITexture rightButton;

	private bool up;

	private bool down;

	private bool left;

	private bool right;

	private float vertical;

	private int LerpinKaantymisKerroin;

	private int KaannoksenMaksimiKulma;

	public int lap;

	public bool FinishLine;

	public bool Checkpoint1;

	public bool Checkpoint2;

	public bool Checkpoint3;

	public bool Checkpoint4;

	private float StartTime;

	private float StopTime;

	public float LastLapTime;

	private ParticleEmitter LRAccDustPE;

	private ParticleEmitter RRAccDustPE;

	private ParticleEmitter LFDustPE;

	private ParticleEmitter RFDustPE;

	private ParticleEmitter LRDustPE;

	private ParticleEmitter RRDustPE;

	private ParticleEmitter RRGravelPE;

	private Vector3 apu1;

	public PlayerCar_Script()
	{
		EngineTorque = 70;
		MaxEngineRPM = 3000;
		MinEngineRPM = 1000;
		MaxSpeed = 50;
		MaxBrakeTorque = 40;
		TurningAmount = 20;
		TurningAmountProcent = 0.7f;
		MaxBackWardSpeed = -40;
		vehicleCenterOfMass = -0.3f;
		AccEffectLimit = 40;
		LerpinKaantymisKerroin = 10;
		KaannoksenMaksimiKulma = 22;
	}

	public virtual void StartTimer()
	{
		StartTime = Time.time;
	}

	/// <summary>
	/// Stores the time since the last timer start as LastLapTime and restarts the clock at once, so
	/// consecutive finishes give back-to-back lap times.
	/// </summary>
	public virtual void StopAndStartTimer()
	{
		LastLapTime = Time.time - StartTime;
		StartTime = Time.time;
	}

	/// <summary>
	/// Checkpoints may be hit in any order. Crossing the finish before all four are set only
	/// restarts the timer, which is how the first crossing starts lap one. Crossing it with all
	/// four set records LastLapTime, and the check below then counts the lap and clears every flag
	/// in the same call.
	/// </summary>
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.transform.name == "FinishLine")
		{
			if (Checkpoint1 && Checkpoint2 && Checkpoint3 && Checkpoint4)
			{
				FinishLine = true;
				StopAndStartTimer();
			}
			else
			{
				FinishLine = false;
				StartTimer();
			}
		}
		else if (other.transform.name == "Checkpoint1")
		{
			Checkpoint1 = true;
		}
		else if (other.transform.name == "Checkpoint2")
		{
			Checkpoint2 = true;
		}
		else if (other.transform.name == "Checkpoint3")
		{
			Checkpoint3 = true;
		}
		else if (other.transform.name == "Checkpoint4")
		{
			Checkpoint4 = true;
		}
		if (FinishLine && Checkpoint1 && Checkpoint2 && Checkpoint3 && Checkpoint4)
		{
			lap++;
			FinishLine = false;
			Checkpoint1 = false;
			Checkpoint2 = false;
			Checkpoint3 = false;
			Checkpoint4 = false;
		}
	}

	public virtual void Awake()
	{
		LRAccDustPE = GameObject.Find("CarRengasTakaVasenAccDust").particleEmitter;
		RRAccDustPE = GameObject.Find("CarRengasTakaOikeaAccDust").particleEmitter;
		LFDustPE = GameObject.Find("CarRengasEtuVasenDust").particleEmitter;
		RFDustPE = GameObject.Find("CarRengasEtuOikeaDust").particleEmitter;
		LRDustPE = GameObject.Find("CarRengasTakaVasenDust").particleEmitter;
		RRDustPE = GameObject.Find("CarRengasTakaOikeaDust").particleEmitter;
		RRGravelPE = GameObject.Find("CarRengasTakaOikeaAccGravel").particleEmitter;
		gasButton = GameObject.Find("GasPedal").guiTexture;
		brakeButton = GameObject.Find("BrakePedal").guiTexture;
		leftButton = GameObject.Find("LeftPedal").guiTexture;
		rightButton = GameObject.Find("RightPedal").guiTexture;
	}

	public virtual void Start()
	{
		// Lets several pedals be held at once, since Update tests every touch against every
		// button.
		Input.multiTouchEnabled = true;
		StandardBackLightsMaterial = BrakeLights.renderer.material;
		BrakeAudioSource = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		BrakeAudioSource.clip = BrakeSound;
		BrakeAudioSource.loop = true;
		BrakeAudioSource.volume = 0.9f;
		rigidbody.centerOfMass = rigidbody.centerOfMass + new Vector3(0, vehicleCenterOfMass, 0);
	}

	/// <summary>
	/// Flags are cleared each frame and set by any touch over a button, so a pedal counts only
	/// while a finger stays on it.
	/// </summary>
	public virtual void Update()
	{
		up = false;
		down = false;
		left = false;
		right = false;
		Touch[] touches = Input.touches;
		for (int i = 0; i < touches.Length; i++)
		{
			Touch touch = touches[i];
			if (!up)
			{
				up = gasButton.HitTest(touch.position);
			}
			if (!down)
			{
				down = brakeButton.HitTest(touch.position);
			}
			if (!left)
			{
				left = leftButton.HitTest(touch.position);
			}
			if (!right)
			{
				right = rightButton.HitTest(touch.position);
			}
		}
	}

	public virtual void FixedUpdate()
	{
		// A held on-screen pedal counts as the full axis, brake before gas and right before left.
		vertical = down ? -1 : (up ? 1 : Input.GetAxis("Vertical"));
		float horizontal = right ? 1 : (left ? -1 : Input.GetAxis("Horizontal"));
		// Wheel circumference times revolutions per hour over 1000. With radius 0.4 and 300 rpm
		// that is 2.513 x 18 = 45.2, rounded to 45; negative rpm gives a negative speed when
		// reversing.
		CurrentSpeed = (2 * (float)Math.PI) * FrontLeftWheel.radius * (FrontLeftWheel.rpm * 60 / 1000);
		CurrentSpeed = Mathf.Round(CurrentSpeed);
		// The engine turns with the driven rear wheels through the gear that divides its torque below.
		EngineRPM = (RearLeftWheel.rpm + RearRightWheel.rpm) / 2 / GearRatio[CurrentGear];
		// Pitch runs from 1 at rest to a cap of 2; EngineRPM 1500 against MaxEngineRPM 3000 gives
		// 1.5.
		audio.pitch = Mathf.Abs(EngineRPM / MaxEngineRPM) + 1;
		if (!(audio.pitch <= 2))
		{
			audio.pitch = 2;
		}
		// Input that opposes travel brakes instead of driving, e.g. speed 20 with vertical -1. At
		// speed 0 it never brakes, so pressing back from rest drives in reverse.
		if ((!(CurrentSpeed <= 0) && vertical < 0) || (!(CurrentSpeed >= 0) && !(vertical <= 0)))
		{
			IsBraking = true;
		}
		else
		{
			IsBraking = false;
		}
		if (!IsBraking)
		{
			// With EngineTorque 70, gear ratio 2 and full throttle, each rear wheel gets 35;
			// torque is cut at MaxSpeed or MaxBackWardSpeed.
			if (!(CurrentSpeed >= MaxSpeed) && !(CurrentSpeed <= MaxBackWardSpeed))
			{
				RearLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * vertical;
				RearRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * vertical;
			}
			else
			{
				RearLeftWheel.motorTorque = 0;
				RearRightWheel.motorTorque = 0;
			}
			// Cleared here so torque from an earlier braking step does not keep holding the
			// wheels.
			FrontLeftWheel.brakeTorque = 0;
			FrontRightWheel.brakeTorque = 0;
			RearLeftWheel.brakeTorque = 0;
			RearRightWheel.brakeTorque = 0;
		}
		else if (IsBraking)
		{
			RearLeftWheel.motorTorque = 0;
			RearRightWheel.motorTorque = 0;
			FrontLeftWheel.brakeTorque = MaxBrakeTorque;
			FrontRightWheel.brakeTorque = MaxBrakeTorque;
			RearLeftWheel.brakeTorque = MaxBrakeTorque;
			RearRightWheel.brakeTorque = MaxBrakeTorque;
		}
		setAccelerationEffects();
		setBrakeEffects(IsBraking);
		// Below TurningAmountProcent of MaxSpeed (35 by default) full lock is TurningAmount
		// degrees; above it the angle shrinks with speed, so at 50 it is 20 x 35 / 50 = 14
		// degrees.
		if (!(CurrentSpeed >= TurningAmountProcent * MaxSpeed))
		{
			FrontLeftWheel.steerAngle = TurningAmount * horizontal;
			FrontRightWheel.steerAngle = TurningAmount * horizontal;
		}
		else
		{
			FrontLeftWheel.steerAngle = TurningAmount * horizontal * (TurningAmountProcent * MaxSpeed / CurrentSpeed);
			FrontRightWheel.steerAngle = TurningAmount * horizontal * (TurningAmountProcent * MaxSpeed / CurrentSpeed);
		}
	}

	public virtual void setAccelerationEffects()
	{
		// Rear dust shows only below AccEffectLimit with throttle over half.
		if (!(CurrentSpeed >= AccEffectLimit) && !(vertical <= 0.5f))
		{
			LRAccDustPE.emit = true;
			RRAccDustPE.emit = true;
		}
		else
		{
			LRAccDustPE.emit = false;
			RRAccDustPE.emit = false;
		}
	}

	/// <summary>
	/// While braking, each grounded wheel turns its dust emitter on and the looping sound starts if
	/// idle; with no wheel grounded it stops. These emitters are switched off only once braking
	/// ends.
	/// </summary>
	public virtual void setBrakeEffects(bool PlayEffects)
	{
		IsGrounding = false;
		if (PlayEffects)
		{
			WheelHit hit = new WheelHit();
			if (FrontLeftWheel.GetGroundHit(out hit))
			{
				LFDustPE.emit = true;
				IsGrounding = true;
				Debug.Log("Force: " + hit.force);
			}
			if (FrontRightWheel.GetGroundHit(out hit))
			{
				RFDustPE.emit = true;
				IsGrounding = true;
			}
			if (RearLeftWheel.GetGroundHit(out hit))
			{
				LRDustPE.emit = true;
				IsGrounding = true;
			}
			if (RearRightWheel.GetGroundHit(out hit))
			{
				RRDustPE.emit = true;
				IsGrounding = true;
			}
			if (IsGrounding && !BrakeAudioSource.isPlaying)
			{
				BrakeAudioSource.Play();
			}
			else if (!IsGrounding)
			{
				BrakeAudioSource.Stop();
			}
		}
		else
		{
			BrakeAudioSource.Stop();
			LFDustPE.emit = false;
			RFDustPE.emit = false;
			LRDustPE.emit = false;
			RRDustPE.emit = false;
		}
	}

	public virtual void Main()
	{
	}
}
