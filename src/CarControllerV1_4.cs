/*
 * Drives a four-wheel vehicle through Unity's WheelCollider physics and keeps its visible wheel
 * meshes and sounds in step. On each physics step FixedUpdate runs engine torque, wheel alignment,
 * gear shifting, skid audio and braking in that order. ShiftGears therefore reacts to the
 * EngineRPM just computed, and its new CurrentGear only changes torque on the next step. Throttle
 * comes from the public motorInput field and steering from TouchTurn, while the handbrake reads
 * the Jump button directly. Start captures the default steer angle and tyre stiffness that later
 * steps restore.
 */
using UnityEngine;

public class CarControllerV1_4 : MonoBehaviour
{			
	// MAIN WHEEL COLLIDERS *********************			
	public WheelCollider Wheel_FL;
	public WheelCollider Wheel_FR;
	public WheelCollider Wheel_RL;
	public WheelCollider Wheel_RR;
	
	// MAIN WHEEL TRANSFORMS *********************			
	public Transform FrontLeftWheelT;
	public Transform FrontRightWheelT;
	public Transform RearLeftWheelT;
	public Transform RearRightWheelT;
	
	/// <summary>
	/// Either or both flags may be set; with both true, all four wheels receive drive torque.
	/// </summary>
	public bool fwd = true;
	public bool rwd;
	
	// Center of mass of the car - make sure this is surrounded by all wheel colliders, otherwise it will tip!
		public Transform COM;
	
	// TRANSMISSION *********************
	// Differencial Gear Ratio
		public float[] GearRatio;
		/// <summary>
		/// Indexes GearRatio, which Engine divides by, so every ratio must be nonzero and
		/// CurrentGear must stay within the array.
		/// </summary>
		public int CurrentGear;
	
	// ENGINE *******************************
		public float EngineTorque = 600.0f;
		public float MaxEngineRPM = 3000.0f;
		public float MinEngineRPM = 1000.0f;
		/// <summary>
		/// Vehicle speed in km/h, recomputed each step in Engine and compared against maxSpeed and
		/// HighSpeedSteerAngleAtSpeed.
		/// </summary>
		private float Speed;
	
	// STEERING *******************************
	// Max Wheel Steering Angle
		public float SteerAngle = 15.0f;
		public float HighSpeedSteerAngle = 10.0f;
		public float HighSpeedSteerAngleAtSpeed= 80.0f;
		/// <summary>
		/// Copy of the inspector SteerAngle taken in Start; SteerAngle eases back to it below the
		/// high-speed threshold.
		/// </summary>
		private float defSteerAngle;
	
	// BRAKES *******************************
		public float Brake = 100.0f;
	
	// HandBrake (We check for Jump being pressed)
	// If HandBrake is pressed, the Stiffness value is used to control rear wheel drifting
		public float handbrakeStiffness = 0.1f;
		private float defStiffnessRear;
		private float defStiffnessFront;

		/// <summary>
		/// Read from the rear-left and front-left colliders in Start and written back to all four
		/// wheels whenever the handbrake is released.
		/// </summary>
		private float StiffnessRear;
		private float StiffnessFront;
		
	// MAX SPEED *******************************
	public float maxSpeed = 150.0f;
		
		/// <summary>
		/// True while motorInput is negative and the front-left wheel turns slower than 1000 rpm;
		/// it selects the reverse torque branch in Engine.
		/// </summary>
		private bool reversing;

	// SOUNDS *******************************			
	public AudioSource skidAudio;
	private GameObject crashAudio;		
	public AudioClip[] crashClips;
	public int crashSoundLimit = 5;
		
	// Engine revs
	public float EngineRPM;
	/// <summary>
	/// Positive values drive forward after a clamp to 0..1; negative values reverse or brake,
	/// depending on the front-left wheel rpm checked in Engine and Braking.
	/// </summary>
	public float motorInput;
		
	// These are used in animation
	private float RotationValueFL;
	private float RotationValueFR;
	private float RotationValueRL;
	private float RotationValueRR;
	
	public GameObject SlipPrefab;
	
	public Transform exhaustLocation;
	public GameObject normalExhaustGas;
	public GameObject heavyExhaustGas;
	
	/// <summary>
	/// Values above 1 raise the ceiling that engine pitch may reach.
	/// </summary>
	public float g_f_TurboBoost = 1.0f;
	
	
	//! Androidのスマートフォンかどうか？
	public bool g_b_PlayerControl = false;

	//! Androidエミュレータのプレイヤー入力方法
	public int g_nPlayerControlType = 0;

	//! タッチ移動情報
	public float g_f_MoitonType = 0.0f;
	
	
	//! 発音状態
	public int g_n_Sound = 1;
	
	//! 車のピッチ目標値
	private float g_f_Pitch_Target = 1.5f;

	void Start()
	{	
		// The center of mass is the COM child's local position scaled per axis by the car's scale.
		// For example, COM (0, -0.5, 0.2) with scale 2 gives (0, -1, 0.4), so COM must be
		// assigned.
		rigidbody.centerOfMass = new Vector3(COM.localPosition.x * transform.localScale.x,COM.localPosition.y*transform.localScale.y,COM.localPosition.z*transform.localScale.z);
		
		StiffnessRear = Wheel_RL.sidewaysFriction.stiffness;
		StiffnessFront = Wheel_FL.sidewaysFriction.stiffness;

		defStiffnessRear = Wheel_RL.sidewaysFriction.stiffness;
		defStiffnessFront = Wheel_FL.sidewaysFriction.stiffness;
		
		defSteerAngle = SteerAngle;
		
		SoundsInitialize();
	}
	
	void SoundsInitialize()
	{
		// Creates a child object with its own AudioSource; parenting it at the car's pose keeps it
		// moving with the car.
		crashAudio = new GameObject("CrashAudio");
		crashAudio.transform.position = transform.position;
		crashAudio.transform.rotation = transform.rotation;
		crashAudio.transform.parent = transform;
		crashAudio.AddComponent<AudioSource>();	
	}
	
	// スタートタイミング、効果音許可設定
	public void CheckAllowSound()
	{
		// A value of 0 disables the AudioSource on this object; any other value leaves it running.
		if( g_n_Sound == 0 )
		{
			AudioSource aud = (AudioSource)GetComponent(typeof(AudioSource));
			aud.enabled = false;
		}
	}
	
	void FixedUpdate()
	{
		Engine();
		WheelAlign();
		ShiftGears();
		SkidAudio();
		Braking();
		AndroidControlling();
	}
	/// <summary>
	/// Speed is velocity in m/s times 3.6, giving km/h. Drag grows linearly with velocity, so 20
	/// m/s gives a drag of 0.1.
	/// </summary>
	void Engine(){
		// get the vehicle's speed
		Speed = rigidbody.velocity.magnitude * 3.6f;
		// apply more drag as the car goes faster to simulate wind resistance
		rigidbody.drag = rigidbody.velocity.magnitude / 200;
		
		
		// Calculate the current RPM - Not applicable to stock 4 gears but used to calculate pitch of engine noise
		EngineRPM = (Mathf.Abs(Wheel_FL.rpm *10) + Mathf.Abs(Wheel_FR.rpm *10)) / GearRatio[CurrentGear] + MinEngineRPM;
		// Raw RPM is the summed front-wheel rpm times 10, divided by the gear ratio, plus
		// MinEngineRPM. Both wheels at 100 rpm with ratio 4 give 2000 / 4 + 1000 = 1500, which is
		// then clamped to 0..MaxEngineRPM.
		EngineRPM = Mathf.Clamp(EngineRPM, 0 , MaxEngineRPM);
		
		// A negative motorInput at 1000 rpm or above stays non-reversing, so the forward branch
		// clamps it to zero torque and Braking brakes instead.
		if(motorInput < 0.0f && Wheel_FL.rpm < 1000){reversing = true;}else{reversing = false;}
		
		// Above HighSpeedSteerAngleAtSpeed the steering limit eases toward HighSpeedSteerAngle by
		// a Time.deltaTime fraction per step; otherwise it eases back toward its default.
		if(Speed > HighSpeedSteerAngleAtSpeed){SteerAngle = Mathf.Lerp(SteerAngle,HighSpeedSteerAngle,Time.deltaTime);}else{SteerAngle = Mathf.Lerp(SteerAngle,defSteerAngle,Time.deltaTime);}
		
		// currently its set so Wheel spin (visualy) dont effect the sound
		if( g_f_TurboBoost > 1.0f  )
		{
			// Pitch is EngineRPM / MaxEngineRPM + 0.5, so 1500 of 3000 gives 1.0. It is held
			// between 0.5 and a ceiling that moves 10% of the way per step toward 2.0 under turbo
			// boost, or toward 1.0 otherwise.
			g_f_Pitch_Target = Mathf.Lerp( g_f_Pitch_Target , 2.0f , 0.1f );
			audio.pitch = Mathf.Clamp( EngineRPM/MaxEngineRPM + 0.5f , 0.5f, g_f_Pitch_Target );
		}
		else
		{
			g_f_Pitch_Target = Mathf.Lerp( g_f_Pitch_Target , 1.0f , 0.1f );
			audio.pitch = Mathf.Clamp( EngineRPM/MaxEngineRPM + 0.5f , 0.5f, g_f_Pitch_Target );
		}
		
		// Wheel Torques - may not be realistic 
		if(rwd)
		{
			// Both Rear wheels (motor input) * torque * gear ratio
			if(Speed >= maxSpeed){Wheel_RL.motorTorque = 0;Wheel_RR.motorTorque = 0;}
			else if(!reversing){
				// Forward torque is EngineTorque / ratio times throttle clamped to 0..1, so 600 /
				// 4 * 0.5 = 75. At or above maxSpeed the driven wheels get zero torque instead.
				Wheel_RL.motorTorque = EngineTorque / GearRatio[CurrentGear] *(Mathf.Clamp(motorInput,0,1));
				Wheel_RR.motorTorque = EngineTorque / GearRatio[CurrentGear] *(Mathf.Clamp(motorInput,0,1) ); 
			}
                        
			if( reversing )
			{
				if( Speed >= maxSpeed ) { Wheel_RL.motorTorque = 0; Wheel_RR.motorTorque = 0; }
				else {
					// Reverse torque keeps the sign of motorInput and halves it: motorInput -0.6
					// with ratio 4 gives 600 / 4 * -0.3 = -45.
					Wheel_RL.motorTorque = EngineTorque / GearRatio[CurrentGear] *(motorInput/2); // reversing (the 2 is to slow down the reverse)
					Wheel_RR.motorTorque = EngineTorque / GearRatio[CurrentGear] *(motorInput/2); // reversing (the 2 is to slow down the reverse)
				}
			}
		}
		
		
		if(fwd)
		{
			// Both front wheels (motor input) * torque * gear ratio
			if(Speed >= maxSpeed){Wheel_FL.motorTorque = 0;Wheel_FR.motorTorque = 0;}
			else if(!reversing){
				Wheel_FL.motorTorque = EngineTorque / GearRatio[CurrentGear] *(Mathf.Clamp(motorInput,0,1));
				Wheel_FR.motorTorque = EngineTorque / GearRatio[CurrentGear] *(Mathf.Clamp(motorInput,0,1) ); 
			}
                        
			if( reversing )
			{
				if( Speed >= maxSpeed ) { Wheel_FL.motorTorque = 0; Wheel_FR.motorTorque = 0; }
				else {
					Wheel_FL.motorTorque = EngineTorque / GearRatio[CurrentGear] *(motorInput/2); // reversing (the 2 is to slow down the reverse)
					Wheel_FR.motorTorque = EngineTorque / GearRatio[CurrentGear] *(motorInput/2); // reversing (the 2 is to slow down the reverse)
				}
			}
		}
	}
	
	/// <summary>
	/// Steers the front wheels one step per call. Codes -1 and 1 move both wheels by
	/// SteerAngle*deltaTime toward -SteerAngle or SteerAngle, and 0 eases them a quarter of the way
	/// back to straight. Codes 10, 11 and 12 set g_f_MoitonType to 1, 0 and -1, and other codes do
	/// nothing.
	/// </summary>
	public void TouchTurn( int _nType )
	{
		if( _nType == -1)
		{
			// The limit is checked before adding, so the angle can pass it by up to one step; with
			// SteerAngle 15 and a 0.02 s step that is 0.3 degrees.
			if( Wheel_FL.steerAngle > -SteerAngle && Wheel_FR.steerAngle > -SteerAngle )
			{
				Wheel_FL.steerAngle -= SteerAngle*Time.deltaTime*1.0f;
				Wheel_FR.steerAngle -= SteerAngle*Time.deltaTime*1.0f;
			}
		}
		else if( _nType == 1)
		{
			if(Wheel_FL.steerAngle < SteerAngle && Wheel_FR.steerAngle < SteerAngle)
			{
				Wheel_FL.steerAngle += SteerAngle*Time.deltaTime*1.0f;
				Wheel_FR.steerAngle += SteerAngle*Time.deltaTime*1.0f;		
			}
		}
		else if( _nType == 0)
		{
			Wheel_FL.steerAngle = Mathf.Lerp(Wheel_FL.steerAngle, 0, 0.25f);
			Wheel_FR.steerAngle = Mathf.Lerp(Wheel_FR.steerAngle, 0, 0.25f);
		}
		else if( _nType == 10)
		{ // ON
			g_f_MoitonType = 1.0f;
		}
		else if( _nType == 11)
		{ // OFF
			g_f_MoitonType = 0.0f;
		}
		else if( _nType == 12)
		{
			g_f_MoitonType = -1.0f;
		}
		
	}
	
	void AndroidControlling(){
	}
	
	/// <summary>
	/// Estimates engine speed for each gear as front-left wheel rpm * 30 / ratio, which is a
	/// different scale from the EngineRPM that triggers the shift.
	/// </summary>
	void ShiftGears() {
		int AppropriateGear = CurrentGear;
		
		//! シフトアップ 理想回転数以上の時
		if ( EngineRPM >= MaxEngineRPM ) {
			// Upshift keeps the last index whose estimate exceeds MaxEngineRPM; if none does, the
			// gear is unchanged.
			for (int i = 0; i < GearRatio.Length; i ++ ) {
				if (Wheel_FL.rpm * 30 / GearRatio[i] > MaxEngineRPM )	{
					AppropriateGear = i;
				}
			}
			CurrentGear = AppropriateGear;
		}
		//! シフトダウン
		if ( EngineRPM <= MinEngineRPM * 2 )
		{
			AppropriateGear = CurrentGear;
			// Scanning from the top down means the lowest index whose estimate is below twice
			// MinEngineRPM wins. Wheel rpm 100 with ratios {4, 3, 2} gives 750, 1000 and 1500, all
			// under 2000, so gear 0 is chosen.
			for ( int j = GearRatio.Length-1; j >= 0; j -- ) {
				if (Wheel_FL.rpm * 30 / GearRatio[j] < MinEngineRPM * 2 ) {
					AppropriateGear = j;
				}
			}
			CurrentGear = AppropriateGear;
		}
	}
	/// <summary>
	/// Places each visible wheel where its tyre meets the ground by casting a ray down from the
	/// wheel center over suspension travel plus radius. On a hit the mesh sits one radius above the
	/// hit point; otherwise it hangs at full suspension extension.
	/// </summary>
	void WheelAlign()
	{
		// Wheel Alignment
		
		RaycastHit FLhit ;
		WheelHit FLgroundHit ;
		Vector3 FLpos;
		
		FLpos = Wheel_FL.transform.TransformPoint(Wheel_FL.center);
		
		if (Physics.Raycast(FLpos, -Wheel_FL.transform.up, out FLhit, Wheel_FL.suspensionDistance + Wheel_FL.radius))
		{
			FrontLeftWheelT.transform.position = FLhit.point + (Wheel_FL.transform.up * Wheel_FL.radius);
		}
		else
		{
			FrontLeftWheelT.transform.position = FLpos - (Wheel_FL.transform.up * Wheel_FL.suspensionDistance);
		}
		
		// Mesh rotation is the collider's rotation plus spin about X and steer about Y.
		// Multiplying rpm by 6 turns revolutions per minute into degrees per second, so 100 rpm
		// adds 12 degrees per 0.02 s step.
		FrontLeftWheelT.transform.rotation = Wheel_FL.transform.rotation  * Quaternion.Euler(RotationValueFL,Wheel_FL.steerAngle, 0);
		RotationValueFL += Wheel_FL.rpm*6 *Time.deltaTime;
		Wheel_FL.GetGroundHit(out FLgroundHit) ;
		
		RaycastHit FRhit ;
		WheelHit FRgroundHit ;
		Vector3 FRpos;
		FRpos = Wheel_FR.transform.TransformPoint(Wheel_FR.center);
		
		if (Physics.Raycast(FRpos, -Wheel_FR.transform.up, out FRhit, Wheel_FR.suspensionDistance + Wheel_FR.radius))
		{
			FrontRightWheelT.transform.position = FRhit.point + (Wheel_FR.transform.up * Wheel_FR.radius);
		}
		else
		{
			FrontRightWheelT.transform.position = FRpos - (Wheel_FR.transform.up * Wheel_FR.suspensionDistance);
		}
		
		FrontRightWheelT.transform.rotation = Wheel_FR.transform.rotation  * Quaternion.Euler(RotationValueFR, Wheel_FR.steerAngle, 0);
		RotationValueFR += Wheel_FR.rpm*6 *Time.deltaTime;
		Wheel_FR.GetGroundHit(out FRgroundHit) ;
		
		
		RaycastHit RLhit ;
		WheelHit RLgroundHit ;
		Vector3 RLpos;
		RLpos = Wheel_RL.transform.TransformPoint(Wheel_RL.center);
		
		if (Physics.Raycast(RLpos, -Wheel_RL.transform.up, out RLhit, Wheel_RL.suspensionDistance + Wheel_RL.radius))
		{
			RearLeftWheelT.transform.position = RLhit.point + (Wheel_RL.transform.up * Wheel_RL.radius);
		}
		else
		{
			RearLeftWheelT.transform.position = RLpos - (Wheel_RL.transform.up * Wheel_RL.suspensionDistance);
		}
		
		// The rear-left mesh gets no steering yaw.
		RearLeftWheelT.transform.rotation = Wheel_RL.transform.rotation  * Quaternion.Euler(RotationValueRL, 0, 0);
		RotationValueRL += Wheel_RL.rpm*6 *Time.deltaTime;
		Wheel_RL.GetGroundHit(out RLgroundHit) ;
		
		RaycastHit RRhit ;
		WheelHit RRgroundHit ;
		Vector3 RRpos;
		RRpos = Wheel_RR.transform.TransformPoint(Wheel_RR.center);
		
		if (Physics.Raycast(RRpos, -Wheel_RR.transform.up, out RRhit, Wheel_RR.suspensionDistance + Wheel_RR.radius))
		{
			RearRightWheelT.transform.position = RRhit.point + (Wheel_RR.transform.up * Wheel_RR.radius);
		}
		else
		{
			RearRightWheelT.transform.position = RRpos - (Wheel_RR.transform.up * Wheel_RR.suspensionDistance);
		}
		
		RearRightWheelT.transform.rotation = Wheel_RR.transform.rotation  * Quaternion.Euler(RotationValueRR, Wheel_RR.steerAngle, 0);
		RotationValueRR += Wheel_RR.rpm*6 *Time.deltaTime;
		Wheel_RR.GetGroundHit(out RRgroundHit);
	}
	
	/// <summary>
	/// WheelFrictionCurve is a struct, so each curve is copied, edited and assigned back before the
	/// change reaches the collider.
	/// </summary>
	void Braking()
	{

		WheelFrictionCurve fc = Wheel_RL.sidewaysFriction ;
		WheelFrictionCurve fc2 = Wheel_RR.sidewaysFriction ;
		WheelFrictionCurve fc3 = Wheel_FL.sidewaysFriction ;
		WheelFrictionCurve fc4 = Wheel_FR.sidewaysFriction ;
		
		// Handbrake
		if(Input.GetButton("Jump"))
		{
			// With Jump held, the rear wheels get the full Brake and the front wheels half.
			// Sideways stiffness drops to handbrakeStiffness at the rear and twice that at the
			// front, for example 0.1 and 0.2.
			Wheel_RL.brakeTorque = Brake;
			Wheel_RR.brakeTorque = Brake;

			Wheel_FL.brakeTorque = Brake/2;
			Wheel_FR.brakeTorque = Brake/2;
			
			fc.stiffness = handbrakeStiffness;
			fc2.stiffness = handbrakeStiffness;
			
			fc3.stiffness = handbrakeStiffness*(2);
			fc4.stiffness = handbrakeStiffness*(2);
			
			Wheel_FL.sidewaysFriction = fc4;
            Wheel_FR.sidewaysFriction = fc3;
			Wheel_RL.sidewaysFriction = fc ;
            Wheel_RR.sidewaysFriction = fc2 ;
		}
		else
		{
			// With Jump released, brakes are cleared and stiffness is restored first, so the
			// normal-brake check below can override the zero torque.
			Wheel_RL.brakeTorque = 0;
			Wheel_RR.brakeTorque = 0;
			
			Wheel_FL.brakeTorque = 0;
			Wheel_FR.brakeTorque = 0;
			
			
			fc.stiffness = StiffnessRear;
			fc2.stiffness = StiffnessRear;
			
			fc3.stiffness = StiffnessFront;
			fc4.stiffness = StiffnessFront;
			
			Wheel_FL.sidewaysFriction = fc4;
            Wheel_FR.sidewaysFriction = fc3 ;
			Wheel_RL.sidewaysFriction = fc ;
            Wheel_RR.sidewaysFriction = fc2 ;
			
			// Normal Brakes. There are more realistic ways to do this, but for gameplay I have used this method. Works OK.
			if(motorInput < 0 && Wheel_FL.rpm > 0)
			{
				// A negative throttle while the front-left wheel still rolls forward scales Brake
				// by its size on all four wheels, so Brake 100 with motorInput -0.5 gives 50.
				Wheel_FL.brakeTorque = Brake*Mathf.Abs(motorInput);	
				Wheel_FR.brakeTorque = Brake*Mathf.Abs(motorInput);
				Wheel_RL.brakeTorque = Brake*Mathf.Abs(motorInput);
				Wheel_RR.brakeTorque = Brake*Mathf.Abs(motorInput);
			}
		}
	}

	
	void OnGUI()
	{

	}
	
	/// <summary>
	/// Spawns tyre smoke at each wheel's contact point where sideways slip exceeds 5, normal
	/// exhaust below 50 km/h, and heavy exhaust between 0 and 10 km/h when the Vertical axis is
	/// above 0.9. Unassigned prefabs are skipped.
	/// </summary>
	void SmokeInstantiateRate()
	{
		WheelHit wheelHit4;
		Wheel_RR.GetGroundHit(out wheelHit4);
		
		WheelHit wheelHit3;
		Wheel_RL.GetGroundHit(out wheelHit3);
		
		WheelHit wheelHit2;
		Wheel_FR.GetGroundHit(out wheelHit2);
		
		WheelHit wheelHit1 ;
		Wheel_FL.GetGroundHit(out wheelHit1);
		
		// instantiate tire smoke prefab
		if(SlipPrefab)
		{
			if (Mathf.Abs(wheelHit4.sidewaysSlip) > 5)
			{
				Instantiate(SlipPrefab, wheelHit4.point, Quaternion.identity) ;
			}
			if (Mathf.Abs(wheelHit3.sidewaysSlip) > 5)
			{
				Instantiate(SlipPrefab, wheelHit3.point, Quaternion.identity) ;
			}
			if (Mathf.Abs(wheelHit2.sidewaysSlip) > 5)
			{
				Instantiate(SlipPrefab, wheelHit2.point, Quaternion.identity) ;
			}
			if (Mathf.Abs(wheelHit1.sidewaysSlip) > 5)
			{
				Instantiate(SlipPrefab, wheelHit1.point, Quaternion.identity) ;
			}
		}
		
		// instantiate exhaust gas prefab
		if(normalExhaustGas)
		{
			if(Speed < 50){
				Instantiate(normalExhaustGas,exhaustLocation.position, exhaustLocation.rotation);
			}
		}
		if(heavyExhaustGas)
		{
			if(Speed > 0 && Speed < 10 && Input.GetAxis("Vertical") > 0.9f)
			{
				Instantiate(heavyExhaustGas,exhaustLocation.position, exhaustLocation.rotation);
			}
		}
		
	}

	/// <summary>
	/// Only the rear-right wheel sets skid volume: slip above 5 sets the volume to slip / 20, so
	/// slip 10 gives 0.5. Below that the volume fades by deltaTime per step, and any g_n_Sound
	/// other than 1 mutes it.
	/// </summary>
	void SkidAudio()
	{
		if( g_n_Sound == 1 )
		{
			// Controls the volume of the braking/skid sounds depending on whether the car is sliding sideways or not.
			WheelHit RRgroundHit ;
			Wheel_RR.GetGroundHit(out RRgroundHit);
			
			if (Mathf.Abs(RRgroundHit.sidewaysSlip) > 5 )
			{
				skidAudio.volume = Mathf.Abs(RRgroundHit.sidewaysSlip) / 20;
			}
			else
			{
				skidAudio.volume -= Time.deltaTime ;
			}
		}
		else
		{
			skidAudio.volume = 0 ;
		}
	}

}
