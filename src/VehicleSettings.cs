/*
 * Lets the player choose tilt, button or joystick control. The choice is saved through Constants
 * and mirrored on the helicopter controller, and the camera's button layout is refreshed before
 * the panel hides itself.
 */
using UnityEngine;

public class VehicleSettings : MonoBehaviour {
	
	SoundController soundController;
	FollowTargetCamera vehicleCamera;
	HelicopterController helicontrol;

	// Use this for initialization
	void Start () 
	{
	soundController = FindObjectOfType<SoundController>();
	vehicleCamera = FindObjectOfType<FollowTargetCamera>();
        helicontrol = FindObjectOfType<HelicopterController>();
    }

	public void ControlSelection(string val)
	{
		if(soundController != null)
		{
			soundController.ButtonSoundPlay();
		}
        // Only "buttons" sets the movement flag; any value other than "tilt" or "buttons" falls
        // back to joystick.
        if(val=="tilt")
        {
            Constants.SetVehicleControl("tilt");
            helicontrol.Buttoncntl_movementchk = false;

        }
        else if(val=="buttons")
        {
            Constants.SetVehicleControl("buttons");
            helicontrol.Buttoncntl_movementchk = true;
        }else
        {
            Constants.SetVehicleControl("joystick");
            helicontrol.Buttoncntl_movementchk = false;
        }
           
       
        // Looked up again, so a camera that appeared after Start is still found.
        vehicleCamera = FindObjectOfType<FollowTargetCamera>();
		if (vehicleCamera != null) {
			vehicleCamera.SetButtonsPosition ();
		}
		gameObject.SetActive (false);
	}
}
