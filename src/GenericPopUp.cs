/*
 * A popup whose title, message and button label are set through InitPopUp. Its back button plays
 * the click sound, asks UIManager to show GameOver, destroys the popup and restarts time.
 */
using UnityEngine;
using UnityEngine.UI;

public class GenericPopUp : MonoBehaviour {
	
	public Text title, msg, btnText;
	public GameObject backBtn;
	
	UIManager uiManager;
	VehicleSelection vehicleSelection;
	SoundController soundController;
	// Use this for initialization
	void Start () {
		uiManager = FindObjectOfType<UIManager>();
		vehicleSelection = FindObjectOfType<VehicleSelection>();
		soundController = FindObjectOfType<SoundController>();
	}
	
	public void InitPopUp(string setTitle, string setMsg, string setBtnText)
	{
		title.text = setTitle;
		msg.text = setMsg;
		btnText.text = setBtnText;
	}
	
	public void ButtonCLicked()
	{
		if(soundController != null) 
		{
			soundController.ButtonSoundPlay();
		}
	}
	
	public void BackButtonCLicked()
	{
		if(soundController != null) 
		{
			soundController.ButtonSoundPlay();
		}
		// Looked up again here instead of relying on the reference found in Start.
		uiManager = FindObjectOfType<UIManager>();
		if(uiManager != null)
		{
			uiManager.DelayPopUpShow("GameOver",0);
			print("game over ");
		}
		
		
		// Destroy takes effect at the end of the frame, so the time scale below is still restored.
		Destroy(this.gameObject);
		Time.timeScale = 1;
	}
}
