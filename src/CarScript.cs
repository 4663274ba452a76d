/*
 * Drives a four-wheel car through its wheel colliders and times a stage run. Awake builds the
 * wheel array and sets per-track defaults. Start then reads tuned values from PlayerPrefs keyed by
 * the track name and falls back to those defaults. Update refreshes the running stage time and, on
 * Android, turns touches on four GUI buttons into flags for FixedUpdate. FixedUpdate computes
 * speed and applies motor torque, brakes and steering from either the input axes or those flags.
 * OnTriggerEnter records start, sector and finish times, saves them and loads the results scene
 * after a pause.
 */
using System;
using System.Collections;

[Serializable]
public class CarScript : UnityEngine.MonoBehaviour
{
	public UnityEngine.WheelCollider FrontLeftWheel;
	public UnityEngine.WheelCollider FrontRightWheel;
	public UnityEngine.WheelCollider RearLeftWheel;
	public UnityEngine.WheelCollider RearRightWheel;
	public UnityEngine.WheelCollider[] WheelColliders;
	public float TopSpeed;
	public float EngineTorque;
	public float CenterOfMass;
	public float MaxBrakeTorque;
	public float MaxBackWardSpeed;
	public float TurningAmount;
	public float TurningAmountProcent;
	public int LerpinKaantymisKerroin;
	public int KaannoksenMaksimiKulma;
	public float DefaultTopSpeed;
	public float DefaultEngineTorque;
	public float DefaultCenterOfMass;
	public float DefaultMaxBrakeTorque;
	public float DefaultMaxBackWardSpeed;
	public float DefaultSuspensionDistance;
	public float DefaultSpring;
	public float DefaultStiffnessFactorForward;
	public float DefaultStiffnessFactorSideways;
	public float DefaultTurningAmount;
	public float DefaultTurningAmountProcent;
	public float DefaultLerpinKaantymisKerroin;
	public float DefaultKaannoksenMaksimiKulma;
	public int AccEffectLimit;
	public float CurrentSpeed;
	private bool IsBraking;
	private bool IsGrounding;
	private UnityEngine.AudioSource BrakeAudioSource;
	public UnityEngine.AudioClip BrakeSound;
	public UnityEngine.GUITexture gasButton;
	public UnityEngine.GUITexture brakeButton;
	public UnityEngine.GUITexture leftButton;
	public UnityEngine.GUITexture rightButton;
	private bool up;
	private bool down;
	private bool left;
	private bool right;
	private float StartTime;
	private float StopTime;
	public float CurrentLapTime;
	private UnityEngine.ParticleEmitter LRAccDustPE;
	private UnityEngine.ParticleEmitter RRAccDustPE;
	private UnityEngine.ParticleEmitter LFDustPE;
	private UnityEngine.ParticleEmitter RFDustPE;
	private UnityEngine.ParticleEmitter LRDustPE;
	private UnityEngine.ParticleEmitter RRDustPE;
	public bool Android;
	public string TrackName;
	private UnityEngine.Vector3 apu1;
	private bool StartlineCrossed;
	public float CurrentStageTime;
	public bool Sector1lineCrossed;
	public float Sector1Time;
	public float Sector1TimeDifference;
	public bool FinishlineCrossed;
	public float FinishedStageTime;
	public float FinishedStageTimeDifference;
	public virtual void Awake()
	{
		// Start loops over this array, and Unity runs Awake before Start, so the array is already
		// built there. The order is front left, front right, rear left, rear right.
		this.WheelColliders = (new UnityEngine.WheelCollider[]{this.FrontLeftWheel, this.FrontRightWheel, this.RearLeftWheel, this.RearRightWheel});
		// Any track name other than Track1 leaves the tuning fields at their inspector values. In
		// that case Start also skips every PlayerPrefs read.
		this.TrackName = UnityEngine.PlayerPrefs.GetString("TrackName", "Track1");
		if (this.TrackName == "Track1")
		{
			this.CenterOfMass = -0.3f;
			// This adds to the rigidbody's existing centre of mass rather than replacing it,
			// lowering it by 0.3 units.
			this.rigidbody.centerOfMass = this.rigidbody.centerOfMass + new UnityEngine.Vector3(0, this.CenterOfMass, 0);
			this.MaxBrakeTorque = 70;
			this.MaxBackWardSpeed = -30;
			this.TurningAmount = 21;
			this.TurningAmountProcent = 1;
			this.LerpinKaantymisKerroin = 5;
			this.KaannoksenMaksimiKulma = 20;
			this.DefaultTopSpeed = 38;
			this.DefaultEngineTorque = 200;
			this.DefaultSuspensionDistance = 0.3f;
			this.DefaultSpring = 1500;
			this.DefaultStiffnessFactorForward = 1.0f;
			this.DefaultStiffnessFactorSideways = 1.0f;
		}
		else
		{
			if (this.TrackName == "Track2")
			{
			}
		}
	}
	public virtual void Start()
	{
		if (this.TrackName == "Track1")
		{
			// Keys are the track name plus a suffix, e.g. Track1TopSpeed. With no stored value,
			// the default from Awake (38 here) is used.
			this.TopSpeed = UnityEngine.PlayerPrefs.GetFloat(Boo.Lang.Runtime.RuntimeServices.op_Addition(this.TrackName, "TopSpeed"), this.DefaultTopSpeed);
			this.EngineTorque = UnityEngine.PlayerPrefs.GetFloat(Boo.Lang.Runtime.RuntimeServices.op_Addition(this.TrackName, "EngineTorque"), this.DefaultEngineTorque);
			for (int i = 0; i < this.WheelColliders.Length; i++)
			{
				// Every wheel gets the same stored value, because the key differs per track but
				// not per wheel.
				this.WheelColliders[i].suspensionDistance = UnityEngine.PlayerPrefs.GetFloat(Boo.Lang.Runtime.RuntimeServices.op_Addition(this.TrackName, "SuspensionDistance"), this.DefaultSuspensionDistance);
			}
			for (int i = 0; i < this.WheelColliders.Length; i++)
			{
				float spring = UnityEngine.PlayerPrefs.GetFloat(Boo.Lang.Runtime.RuntimeServices.op_Addition(this.TrackName, "Spring"), this.DefaultSpring);
				// JointSpring is a struct, so the property returns a copy that must be changed and
				// assigned back. Setting a field directly on the property result would not
				// compile.
				UnityEngine.JointSpring suspensionSpring = this.WheelColliders[i].suspensionSpring;
				suspensionSpring.spring = spring;
				this.WheelColliders[i].suspensionSpring = suspensionSpring;
			}
			for (int i = 0; i < this.WheelColliders.Length; i++)
			{
				float stiffness = UnityEngine.PlayerPrefs.GetFloat(Boo.Lang.Runtime.RuntimeServices.op_Addition(this.TrackName, "StiffnessFactorForward"), this.DefaultStiffnessFactorForward);
				// WheelFrictionCurve is also a struct, so the same copy, modify and assign-back
				// pattern applies.
				UnityEngine.WheelFrictionCurve forwardFriction = this.WheelColliders[i].forwardFriction;
				forwardFriction.stiffness = stiffness;
				this.WheelColliders[i].forwardFriction = forwardFriction;
			}
			for (int i = 0; i < this.WheelColliders.Length; i++)
			{
				float stiffness = UnityEngine.PlayerPrefs.GetFloat(Boo.Lang.Runtime.RuntimeServices.op_Addition(this.TrackName, "StiffnessFactorSideways"), this.DefaultStiffnessFactorSideways);
				UnityEngine.WheelFrictionCurve sidewaysFriction = this.WheelColliders[i].sidewaysFriction;
				sidewaysFriction.stiffness = stiffness;
				this.WheelColliders[i].sidewaysFriction = sidewaysFriction;
			}
		}
		else
		{
			if (this.TrackName == "Track2")
			{
			}
		}
	}
	public virtual void OnTriggerEnter(UnityEngine.Collider other)
	{
		// Triggers are matched only by the other object's name. Each line counts once per run
		// because of its flag, so re-entering a trigger does not reset a time.
		if (other.transform.name == "Startline" && !this.StartlineCrossed)
		{
			this.StartTime = UnityEngine.Time.time;
			this.StartlineCrossed = true;
		}
		if (other.transform.name == "Sector1line" && !this.Sector1lineCrossed)
		{
			// Elapsed scaled time is divided by timeScale and rounded to milliseconds, e.g.
			// 12.34567 becomes Round(12345.67)/1000 = 12.346. If the start line was never crossed,
			// StartTime is still 0 and the time counts from scene start.
			this.Sector1Time = UnityEngine.Mathf.Round((UnityEngine.Time.time - this.StartTime) / UnityEngine.Time.timeScale * 1000) / 1000;
			this.Sector1lineCrossed = true;
			this.SaveTime(Boo.Lang.Runtime.RuntimeServices.op_Addition(this.TrackName, "Sector1Time"), this.Sector1Time);
		}
		if (other.transform.name == "Finishline" && !this.FinishlineCrossed)
		{
			this.FinishedStageTime = UnityEngine.Mathf.Round((UnityEngine.Time.time - this.StartTime) / UnityEngine.Time.timeScale * 1000) / 1000;
			this.FinishlineCrossed = true;
			// The second sector is derived rather than timed: a finish of 30.5 minus a sector of
			// 12.346 stores 18.154. If the sector line was skipped, Sector1Time is 0 and this
			// value equals the full time.
			this.SaveTime(Boo.Lang.Runtime.RuntimeServices.op_Addition(this.TrackName, "Sector2Time"), this.FinishedStageTime - this.Sector1Time);
			this.SaveTime(Boo.Lang.Runtime.RuntimeServices.op_Addition(this.TrackName, "FinishedStageTime"), this.FinishedStageTime);
			base.StartCoroutine(this.LoadResultScreen());
		}
	}
	public virtual void SaveTime(string TimeType, float time)
	{
		UnityEngine.PlayerPrefs.SetFloat(TimeType, time);
	}
	public virtual System.Collections.IEnumerator LoadResultScreen()
	{
		// WaitForSeconds counts scaled time, so multiplying by timeScale keeps the pause near five
		// real seconds while the scale stays constant.
		yield return new UnityEngine.WaitForSeconds(UnityEngine.Time.timeScale * 5);
		UnityEngine.Application.LoadLevel("RaceResults");
	}
	public virtual void Update()
	{
		if (this.StartlineCrossed)
		{
			// This is the same conversion as the saved times but unrounded, and it stays zero
			// until the start line is crossed.
			this.CurrentStageTime = (UnityEngine.Time.time - this.StartTime) / UnityEngine.Time.timeScale;
		}
		else
		{
			this.CurrentStageTime = 0;
		}
		if (this.Android)
		{
			// The flags are cleared and rebuilt every frame, so a button counts as held only while
			// some touch is over it. Once any touch hits a button, its flag is not tested again
			// that frame. FixedUpdate reads the flags as they stand, which may happen several
			// times or not at all between frames.
			this.up = false;
			this.down = false;
			this.left = false;
			this.right = false;
			UnityEngine.Touch[] touches = UnityEngine.Input.touches;
			for (int i = 0; i < touches.Length; i++)
			{
				UnityEngine.Touch touch = touches[i];
				if (!this.up)
				{
					this.up = this.gasButton.HitTest(touch.position);
				}
				if (!this.down)
				{
					this.down = this.brakeButton.HitTest(touch.position);
				}
				if (!this.left)
				{
					this.left = this.leftButton.HitTest(touch.position);
				}
				if (!this.right)
				{
					this.right = this.rightButton.HitTest(touch.position);
				}
			}
		}
	}
	public virtual void FixedUpdate()
	{
		// Speed comes from the front-left wheel only. Circumference 2πr times rpm gives units per
		// minute; times 60 and over 1000 gives km/h when units are metres. E.g. r 0.4 and rpm 300
		// give 2.513·18 ≈ 45.2, rounded to 45. Negative rpm gives a negative speed.
		this.CurrentSpeed = 6.2831855f * this.FrontLeftWheel.radius * (this.FrontLeftWheel.rpm * 60 / 1000);
		this.CurrentSpeed = UnityEngine.Mathf.Round(this.CurrentSpeed);
		if (!this.Android)
		{
			// Braking means the vertical axis opposes the direction of travel. At speed 20 with
			// axis -1 the car brakes rather than reversing. At speed 0 no input counts as braking,
			// so the car can start in either direction.
			if ((this.CurrentSpeed > 0 && UnityEngine.Input.GetAxis("Vertical") < 0) || (this.CurrentSpeed < 0 && UnityEngine.Input.GetAxis("Vertical") > 0))
			{
				this.IsBraking = true;
			}
			else
			{
				this.IsBraking = false;
			}
			if (!this.IsBraking)
			{
				// Torque is applied only inside the window from MaxBackWardSpeed to TopSpeed (-30
				// to 38 on Track1). It is split over the two rear wheels, so full axis gives 200/4
				// = 50 each.
				if (this.CurrentSpeed < this.TopSpeed && this.CurrentSpeed > this.MaxBackWardSpeed)
				{
					this.RearLeftWheel.motorTorque = this.EngineTorque / 4 * UnityEngine.Input.GetAxis("Vertical");
					this.RearRightWheel.motorTorque = this.EngineTorque / 4 * UnityEngine.Input.GetAxis("Vertical");
				}
				else
				{
					this.RearLeftWheel.motorTorque = 0;
					this.RearRightWheel.motorTorque = 0;
				}
				// Brake torque stays on the colliders between steps, so it has to be cleared
				// whenever the car is not braking.
				this.FrontLeftWheel.brakeTorque = 0;
				this.FrontRightWheel.brakeTorque = 0;
				this.RearLeftWheel.brakeTorque = 0;
				this.RearRightWheel.brakeTorque = 0;
			}
			else
			{
				this.RearLeftWheel.motorTorque = 0;
				this.RearRightWheel.motorTorque = 0;
				this.FrontLeftWheel.brakeTorque = this.MaxBrakeTorque;
				this.FrontRightWheel.brakeTorque = this.MaxBrakeTorque;
				this.RearLeftWheel.brakeTorque = this.MaxBrakeTorque;
				this.RearRightWheel.brakeTorque = this.MaxBrakeTorque;
			}
			// Below TurningAmountProcent·TopSpeed the full TurningAmount applies; above it the
			// angle shrinks in proportion to speed. With 21, 1 and 38 on Track1, full steer at
			// speed 40 gives 21·38/40 = 19.95 degrees. The scaled branch needs speed at or above
			// that threshold, so the divisor is not zero while the threshold is positive.
			if (this.CurrentSpeed < this.TurningAmountProcent * this.TopSpeed)
			{
				this.FrontLeftWheel.steerAngle = this.TurningAmount * UnityEngine.Input.GetAxis("Horizontal");
				this.FrontRightWheel.steerAngle = this.TurningAmount * UnityEngine.Input.GetAxis("Horizontal");
			}
			else
			{
				this.FrontLeftWheel.steerAngle = this.TurningAmount * UnityEngine.Input.GetAxis("Horizontal") * (this.TurningAmountProcent * this.TopSpeed / this.CurrentSpeed);
				this.FrontRightWheel.steerAngle = this.TurningAmount * UnityEngine.Input.GetAxis("Horizontal") * (this.TurningAmountProcent * this.TopSpeed / this.CurrentSpeed);
			}
		}
		if (this.Android)
		{
			// Braking lasts only while a pedal against the direction of travel is held.
			this.IsBraking = false;
			// When both pedals are held, the down block runs second, so its reverse torque and
			// braking decision are the ones that stay.
			if (this.up)
			{
				if (this.CurrentSpeed < 0)
				{
					this.IsBraking = true;
				}
				else
				{
					this.IsBraking = false;
				}
				// Forward torque is set even when braking, because the IsBraking block below
				// zeroes it afterwards.
				this.RearLeftWheel.motorTorque = this.EngineTorque / 4;
				this.RearRightWheel.motorTorque = this.EngineTorque / 4;
			}
			if (this.down)
			{
				if (this.CurrentSpeed > 0)
				{
					this.IsBraking = true;
				}
				else
				{
					this.IsBraking = false;
				}
				this.RearLeftWheel.motorTorque = -this.EngineTorque / 4;
				this.RearRightWheel.motorTorque = -this.EngineTorque / 4;
			}
			if (this.left)
			{
				if (this.CurrentSpeed > 0.8f * this.TopSpeed)
				{
					// Steering eases toward the maximum angle rather than jumping to it. Inside
					// FixedUpdate deltaTime is the fixed step, so a step of 0.02 with
					// LerpinKaantymisKerroin 5 covers 10% of the gap. Above 80% of TopSpeed (30.4
					// on Track1) it covers 9%.
					this.FrontLeftWheel.steerAngle = UnityEngine.Mathf.Lerp(this.FrontLeftWheel.steerAngle, -this.KaannoksenMaksimiKulma, UnityEngine.Time.deltaTime * this.LerpinKaantymisKerroin * 0.9f);
					this.FrontRightWheel.steerAngle = UnityEngine.Mathf.Lerp(this.FrontRightWheel.steerAngle, -this.KaannoksenMaksimiKulma, UnityEngine.Time.deltaTime * this.LerpinKaantymisKerroin * 0.9f);
				}
				else
				{
					this.FrontLeftWheel.steerAngle = UnityEngine.Mathf.Lerp(this.FrontLeftWheel.steerAngle, -this.KaannoksenMaksimiKulma, UnityEngine.Time.deltaTime * this.LerpinKaantymisKerroin);
					this.FrontRightWheel.steerAngle = UnityEngine.Mathf.Lerp(this.FrontRightWheel.steerAngle, -this.KaannoksenMaksimiKulma, UnityEngine.Time.deltaTime * this.LerpinKaantymisKerroin);
				}
			}
			if (this.right)
			{
				if (this.CurrentSpeed > 0.8f * this.TopSpeed)
				{
					// With left and right both held, this easing is applied after the left one
					// each step, so the wheels end nearer the right-hand angle.
					this.FrontLeftWheel.steerAngle = UnityEngine.Mathf.Lerp(this.FrontLeftWheel.steerAngle, this.KaannoksenMaksimiKulma, UnityEngine.Time.deltaTime * this.LerpinKaantymisKerroin * 0.9f);
					this.FrontRightWheel.steerAngle = UnityEngine.Mathf.Lerp(this.FrontRightWheel.steerAngle, this.KaannoksenMaksimiKulma, UnityEngine.Time.deltaTime * this.LerpinKaantymisKerroin * 0.9f);
				}
				else
				{
					this.FrontLeftWheel.steerAngle = UnityEngine.Mathf.Lerp(this.FrontLeftWheel.steerAngle, this.KaannoksenMaksimiKulma, UnityEngine.Time.deltaTime * this.LerpinKaantymisKerroin);
					this.FrontRightWheel.steerAngle = UnityEngine.Mathf.Lerp(this.FrontRightWheel.steerAngle, this.KaannoksenMaksimiKulma, UnityEngine.Time.deltaTime * this.LerpinKaantymisKerroin);
				}
			}
			if (this.IsBraking)
			{
				this.RearLeftWheel.motorTorque = 0;
				this.RearRightWheel.motorTorque = 0;
				this.FrontLeftWheel.brakeTorque = this.MaxBrakeTorque;
				this.FrontRightWheel.brakeTorque = this.MaxBrakeTorque;
				this.RearLeftWheel.brakeTorque = this.MaxBrakeTorque;
				this.RearRightWheel.brakeTorque = this.MaxBrakeTorque;
			}
			else
			{
				this.FrontLeftWheel.brakeTorque = 0;
				this.FrontRightWheel.brakeTorque = 0;
				this.RearLeftWheel.brakeTorque = 0;
				this.RearRightWheel.brakeTorque = 0;
			}
			// These checks run after the pedal and braking blocks, so they cut torque whatever
			// those blocks set.
			if (this.CurrentSpeed > this.TopSpeed || this.CurrentSpeed < this.MaxBackWardSpeed)
			{
				this.RearLeftWheel.motorTorque = 0;
				this.RearRightWheel.motorTorque = 0;
			}
			if (!this.up && !this.down)
			{
				this.RearLeftWheel.motorTorque = 0;
				this.RearRightWheel.motorTorque = 0;
			}
			if (!this.left && !this.right)
			{
				// With no steer button held, the wheels ease back to straight at the full rate.
				this.FrontLeftWheel.steerAngle = UnityEngine.Mathf.Lerp(this.FrontLeftWheel.steerAngle, 0, UnityEngine.Time.deltaTime * this.LerpinKaantymisKerroin);
				this.FrontRightWheel.steerAngle = UnityEngine.Mathf.Lerp(this.FrontRightWheel.steerAngle, 0, UnityEngine.Time.deltaTime * this.LerpinKaantymisKerroin);
			}
		}
	}
}
