/*
 * Flies a rigidbody helicopter from one of three input schemes, and drives its rotor speed and
 * engine sound from a single engine force. Each frame, Update turns joystick movement, held
 * buttons or device tilt into hMove, a two-axis command clamped to [-1, 1], and raises or lowers
 * EngineForce while the up or down flag is held. FixedUpdate then applies lift from EngineForce,
 * yaw torque and forward thrust from hMove, and finally writes a smoothed pitch and roll into the
 * body's rotation. The public pointer methods and outside callers set the flags that Update reads.
 */
using UnityEngine;
using UnityEngine.UI;

public enum ControlMode { buttons, joystick, tilt};

public class HelicopterController : MonoBehaviour {

	/// <summary>
	/// Tilt mode thresholds: gyroX is the sideways acceleration needed to steer, and gyroY is the
	/// step subtracted from hMove.y when tilting backward.
	/// </summary>
	public float gyroX;
	public float gyroY;
	private float offsety = 0f;
	public AudioSource HelicopterSound;
	public Rigidbody HelicopterModel;
	public HeliRotorController MainRotorController;
	public HeliRotorController SubRotorController;

	public ControlMode controlMode = ControlMode.tilt;

	public bool activeControl = true;

	public bool Move_up;
    public bool Move_Down;
    public bool Forward_move;
    public bool Backward_move;
    public bool Right_move;
    public bool Left_move;
	
	public float TurnForce = 10f;
	public float ForwardForce = 10f;
	public float ForwardTiltForce = 20f;
	public float TurnTiltForce = 30f;
	public float EffectiveHeight = 100f;
	
	public float turnTiltForcePercent = 1.5f;
	public float turnForcePercent = 1.3f;
	
	/// <summary>
	/// Movement command: x steers and rolls, y drives forward thrust and pitch, and each mode
	/// clamps both to [-1, 1].
	/// </summary>
	public Vector2 hMove = Vector2.zero;
	private Vector2 hTilt = Vector2.zero;
	
	private float _engineForce;
    public bool Buttoncntl_movementchk = false;

	
	/// <summary>
	/// Setting the force also sets rotor speeds and sound pitch: a value of 20 gives main rotor
	/// 1600, sub rotor 800 and pitch 0.5, and pitch tops out at 1 from 40 upward.
	/// </summary>
	public float EngineForce
	{
		set
		{
			MainRotorController.RotarSpeed = value*80f;
			SubRotorController.RotarSpeed = value*40f;
			HelicopterSound.pitch = Mathf.Clamp(value/40f,0f,1f);
			_engineForce = value;
		}
		
		get
		{
			return _engineForce;
		}
	}
	private float hTurn = 0;

	
	private void Start () {
		// Mutes the helicopter sound when the stored music preference equals 1.
		if(PlayerPrefs.GetInt("music") == 1)
			HelicopterSound.mute = true;
	}

    public bool IsOnGround = true;
    public float tempY;
    public float tempX;
    /// <summary>
    /// Last joystick thumb reading, compared each frame to tell whether the thumb moved.
    /// </summary>
    public float MaxY;
    public float MaxX;

    private void Update()
    {
        if (controlMode == ControlMode.joystick)
        {

            // Both branches add deltaTime times the thumb value, since one subtracts a negated
            // term. hMove changes only on frames when the thumb moved: thumb y 0.5 after 0, at
            // 0.02 s, adds 0.01.
            if (ETCJoystick.Instance.thumbPosition.y > MaxY)
            {
                tempY = -Time.deltaTime* ETCJoystick.Instance.thumbPosition.y;
                hMove.y -= tempY;
                hMove.y = Mathf.Clamp(hMove.y, -1, 1);

                MaxY = ETCJoystick.Instance.thumbPosition.y;
            }

            if (ETCJoystick.Instance.thumbPosition.y < MaxY)
            {
                tempY = Time.deltaTime* ETCJoystick.Instance.thumbPosition.y;
                hMove.y += tempY;
                hMove.y = Mathf.Clamp(hMove.y, -1, 1);

                MaxY = ETCJoystick.Instance.thumbPosition.y;
            }
            if (ETCJoystick.Instance.thumbPosition.x > MaxX)
            {
                tempX = -Time.deltaTime* ETCJoystick.Instance.thumbPosition.x;
                hMove.x -= tempX;
                hMove.x = Mathf.Clamp(hMove.x, -1, 1);

                MaxX = ETCJoystick.Instance.thumbPosition.x;
            }
            if (ETCJoystick.Instance.thumbPosition.x < MaxX)
            {
                tempX = Time.deltaTime* ETCJoystick.Instance.thumbPosition.x;
                hMove.x += tempX;
                hMove.x = Mathf.Clamp(hMove.x, -1, 1);

                MaxX = ETCJoystick.Instance.thumbPosition.x;
            }
        }

        if (controlMode == ControlMode.buttons)
        {
            // Without input, each axis drifts back toward zero by one fixed step per frame; at
            // exactly zero the field keeps last frame's step.
            if (hMove.y > 0.0f)
            {
                tempY = -Time.fixedDeltaTime;
            }
            else if (hMove.y < 0.0f)
            {
                tempY = Time.fixedDeltaTime;
            }

            if (hMove.x > 0.0f)
            {
                tempX = -Time.fixedDeltaTime;
            }
            else if (hMove.x < 0.0f)
            {
                tempX = Time.fixedDeltaTime;
            }
            if (Forward_move)
            {
                // On the ground the forward flag is cleared after one frame, so a held button
                // gives a single push until the helicopter is airborne.
                if (IsOnGround)
                {
                    Forward_move = false;
                }
                tempY = Time.fixedDeltaTime;
            }

            // Button steps overwrite the drift and later checks win, so Backward beats Forward and
            // Left beats Right when both are held.
            if (Backward_move)
            {
                tempY = -Time.fixedDeltaTime;
            }

            if (Right_move)
            {
                tempX = Time.fixedDeltaTime;
            }

            if (Left_move)
            {
                tempX = -Time.fixedDeltaTime;
            }

            hMove.x += tempX;
            hMove.x = Mathf.Clamp(hMove.x, -1, 1);

            hMove.y += tempY;
            hMove.y = Mathf.Clamp(hMove.y, -1, 1);
        }
        if (controlMode == ControlMode.tilt)
        {
            if (hMove.y > 0.0f)
            {
                tempY = -Time.fixedDeltaTime;
            }
            else if (hMove.y < 0.0f)
            {
                tempY = Time.fixedDeltaTime;
            }

            if (hMove.x > 0.0f)
            {
                tempX = -Time.fixedDeltaTime;
            }
            else if (hMove.x < 0.0f)
            {
                tempX = Time.fixedDeltaTime;
            }

            // Together with the block after the mode checks, this makes each held button change
            // EngineForce twice per frame in tilt mode.
            if (Move_up)
            {
                EngineForce += 0.1f;
            }

            if (Move_Down)
            {
                EngineForce -= 0.12f;
                if (EngineForce < 0)
                {
                    EngineForce = 0;
                }
            }

            // Tilt steps are fixed amounts per frame, not scaled by time; y between -0.6 and -0.2
            // leaves the drift step in place.
            if (Input.acceleration.y > -0.2)                  //fwd
            {
                tempY = 0.2f;
            }
            else if (Input.acceleration.y < -0.6f)           //bkwd
            {
                tempY = -gyroY;
            }

            if (Input.acceleration.x > gyroX)
            {
                tempX = 0.1f;
            }
            if (Input.acceleration.x < -gyroX)
            {
                tempX = -0.1f;
            }
            hMove.x += tempX;
            hMove.x = Mathf.Clamp(hMove.x, -1, 1);

            hMove.y += tempY;
            hMove.y = Mathf.Clamp(hMove.y, -1, 1);
        }
            // Runs in every mode: +0.1 per frame while rising and -0.12 while descending, never
            // below zero.
            if (Move_up)
            {
                EngineForce += 0.1f;
            }

            if (Move_Down)
            {
                EngineForce -= 0.12f;
                if (EngineForce < 0)
                {
                    EngineForce = 0f;
                }
            }

    }

    void FixedUpdate () {
        // Lift first, then turn and thrust, then tilt, which overwrites rotation last.
        LiftProcess();
		MoveProcess();
		TiltProcess();
	}
	

	void MoveProcess()
	{
		// Forward motion weakens turning: with x = 1 and y = 1 the lerp gives 1 × (1.5 − 1) = 0.5,
		// halving turn force, while for y ≤ 0 the full x is used.
		var tempForce = TurnForce*Mathf.Lerp(hMove.x,hMove.x*(turnTiltForcePercent-Mathf.Abs(hMove.y)),Mathf.Max(0,(hMove.y)));
		// hTurn eases toward the target by fixedDeltaTime × TurnForce each step, which is 0.2 with
		// the defaults.
		hTurn = Mathf.Lerp(hTurn,tempForce,Time.fixedDeltaTime*TurnForce);
		
		// Forces are multiplied by mass so the response does not depend on the rigidbody's mass.
		// Only positive y produces thrust, so pulling back gives none.
		HelicopterModel.AddRelativeTorque(Vector3.up*hTurn*HelicopterModel.mass);
		HelicopterModel.AddRelativeForce(Vector3.forward*Mathf.Max(0,hMove.y*ForwardForce*HelicopterModel.mass));
	}
	
	void LiftProcess()
	{
		// Lift applies only below 40 units; above that no upward force is added.
		if(HelicopterModel.transform.position.y<40f){
		// We are using the flat Y of the helicopter to calculate the lift value
		float liftValue = 1f-Mathf.Clamp(HelicopterModel.transform.position.y/EffectiveHeight,0,1);
		// At height 20 with EffectiveHeight 100 the factor is 0.8, so lift is 0.8 × EngineForce ×
		// mass; it falls to zero at EffectiveHeight.
		liftValue = Mathf.Lerp(0,EngineForce,liftValue)*HelicopterModel.mass;
		
		// The force make the helicopter Fly
		HelicopterModel.AddRelativeForce(Vector3.up * liftValue);
		}else{
			print("Height is Exceeding");
		}
	}
	
	void TiltProcess()
	{
		// Tilt eases toward the command scaled by the tilt forces, so full forward aims at 20
		// degrees of pitch with defaults.
		hTilt.x = Mathf.Lerp(hTilt.x, hMove.x*TurnTiltForce, Time.deltaTime);
		hTilt.y = Mathf.Lerp(hTilt.y, hMove.y*ForwardTiltForce, Time.deltaTime);
		
		// Pitch and roll come from hTilt while the current yaw is kept, so the torque-driven turn
		// survives this overwrite.
		HelicopterModel.transform.localRotation = Quaternion.Euler(hTilt.y,HelicopterModel.transform.localEulerAngles.y,-hTilt.x);
	}

    /// <summary>
    /// Any collision sets the grounded flag and any exit clears it, whatever the other object is.
    /// </summary>
    void OnCollisionEnter()
    {
        IsOnGround = true;
    }

    void OnCollisionExit()
    {
        IsOnGround = false;
    }


    /// <summary>
    /// Each press/release pair holds one flag true while pressed, for Update to read.
    /// </summary>
    public void speedup_pointerdown()
    {
        Move_up = true;
    }

    public void speedup_pointerup()
    {
        Move_up = false;
    }

    public void speeddown_pointerdown()
    {
        Move_Down = true;
    }

    public void speeddown_pointerup()
    {
        Move_Down = false;
    }

    public void Forward_move_pointerdown()
    {
        Forward_move = true;
    }

    public void Forward_move_pointerdoUp()
    {
        Forward_move = false;
    }

    public void Backward_move_pointerdown()
    {
        Backward_move = true;
    }

    public void Backward_move_pointerdoUp()
    {
        Backward_move = false;
    }

    public void Right_move_pointerdown()
    {
        Right_move = true;
    }

    public void Right_move_pointerdoUp()
    {
        Right_move = false;
    }

    public void Left_move_pointerdown()
    {
        Left_move = true;
    }

    public void Left_move_pointerdoUp()
    {
        Left_move = false;
    }
}
