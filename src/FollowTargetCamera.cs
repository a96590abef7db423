/*
 * Moves this object after a target transform each physics step, and passes control settings and
 * button presses on to the scene's HelicopterController. Start looks up that controller, then
 * SetButtonsPosition copies the stored control choice into its controlMode. The pointer handlers
 * set or clear the controller's movement flags, which its Update reads. The camera eases toward
 * the target's position and toward a yaw-only rotation built from the target's forward direction
 * flattened onto the ground plane.
 */
using UnityEngine;
using UnityEngine.UI;

public class FollowTargetCamera : MonoBehaviour {
	public Transform Target;
	/// <summary>
	/// Found in Start and null until then, so anything that runs earlier must not rely on it.
	/// </summary>
	HelicopterController helicontrol;

	HelicopterController helisteer;

	 

	public float PositionFolowForce = 5;
	public float RotationFolowForce = 5;
	
	// Use this for initialization
	void OnEnable () {
		// OnEnable runs before Start on first enable, while helicontrol is still null, so the null
		// checks make this call change nothing; the call in Start applies the mode.
		SetButtonsPosition();
		
	}

	void Start () {
		helicontrol = FindObjectOfType<HelicopterController>();
		
		

		

		SetButtonsPosition();
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void FixedUpdate () {
		Vector3 projectedForwardDirection = Vector3.forward;
		Vector3 forwardDirection = Target.rotation * Vector3.forward;
		// Dropping y flattens the direction. If the target points straight up or down, the length
		// is zero and the default Vector3.forward is kept instead of dividing by zero.
		forwardDirection.y = 0;
		if (forwardDirection.magnitude > 0)
			projectedForwardDirection = forwardDirection / forwardDirection.magnitude;
		
		// Moves a fixed fraction of the remaining gap each step: with force 5 and a 0.02 s step
		// that is 10% of the distance, so the camera lags and settles rather than snapping.
		transform.position = Vector3.Lerp (transform.position, Target.position, PositionFolowForce * Time.deltaTime);
		
		transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (projectedForwardDirection), RotationFolowForce * Time.deltaTime);
	}

	public void SetButtonsPosition ()
    {
        // "tilt" and "joystick" select those modes; any other string falls through to buttons.
        switch (Constants.GetVehicleControl())
        {
            case "tilt":
              if (helicontrol != null)
            {
                helicontrol.controlMode = ControlMode.tilt;
            }
               
                break;
            case "joystick":
               if (helicontrol != null)
            {
                helicontrol.controlMode = ControlMode.joystick;
            }
                break;
            default:
               if (helicontrol != null)
            {
                helicontrol.controlMode = ControlMode.buttons;
            }
                break;
        }
    }

    /// <summary>
    /// Each pointerdown/pointerup pair holds one controller flag true while pressed, and
    /// HelicopterController.Update turns the flags into movement.
    /// </summary>
    public void speedup_pointerdown()
    {
        helicontrol.Move_up = true;
    }

    public void speedup_pointerup()
    {
        helicontrol.Move_up = false;
    }

    public void speeddown_pointerdown()
    {
        helicontrol.Move_Down = true;
    }

    public void speeddown_pointerup()
    {
        helicontrol.Move_Down = false;
    }

    public void Forward_move_pointerdown()
    {
        helicontrol.Forward_move = true;
        print("forwarddown");
    }

    public void Forward_move_pointerdoUp()
    {
        helicontrol.Forward_move = false;
    }

    public void Backward_move_pointerdown()
    {
        helicontrol.Backward_move = true;
    }

    public void Backward_move_pointerdoUp()
    {
        helicontrol.Backward_move = false;
    }

    public void Right_move_pointerdown()
    {
        helicontrol.Right_move = true;
    }

    public void Right_move_pointerdoUp()
    {
        helicontrol.Right_move = false;
    }

    public void Left_move_pointerdown()
    {
        helicontrol.Left_move = true;
    }

    public void Left_move_pointerdoUp()
    {
        helicontrol.Left_move = false;
    }


}
