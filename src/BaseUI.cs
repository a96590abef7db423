/*
 * Shared button handlers for in-game panels: replay, home, resume, and opening control settings or
 * the store. Replay, Home and Resume restore time scale and audio before leaving the paused state.
 * Subclasses must call base.Start so that soundController and uiManager are found.
 */
using UnityEngine;

public class BaseUI : MonoBehaviour {
	/// <summary>
	/// Static, so the value survives scene loads; Home sets it to true on even-numbered levels and
	/// nothing here clears it.
	/// </summary>
	public static bool show = false;

	private SoundController soundController;
	private UIManager uiManager;
	GameObject genPopUpObj;
	void OnEnable()
	{
       
	}
	protected void Start()
	{
		soundController = FindObjectOfType<SoundController>();
		uiManager = FindObjectOfType<UIManager>();
	}

	public void Replay()
	{
		if(soundController != null) 
		{
			soundController.ButtonSoundPlay();
		}
		Time.timeScale = 1;
		AudioListener.volume =1;
		AudioListener.pause = false;
		// Reloads the scene currently loaded; the ad hook below runs after the load request within
		// the same call.
		Application.LoadLevel(Application.loadedLevel);
     	if(AdsManager.Instance)
		{
			AdsManager.Instance.OnReplayButton();
		}
		
	}

	public void Home()
	{
		if(soundController != null) 
		{
			soundController.ButtonSoundPlay();
		}
		if(UIController.SelectedLevel % 2 == 0)
		{
			show = true;
		}
		Time.timeScale = 1;
		AudioListener.volume =1;
		AudioListener.pause = false;
		Application.LoadLevel("MainMenu");
	           if(AdsManager.Instance)
		{
			AdsManager.Instance.OnHomeButton();
		}
	}

	public void Resume()
	{
		if(soundController != null) 
		{
			soundController.ButtonSoundPlay();
		}
		AudioListener.volume =1;
		AudioListener.pause = false;
		// Brings the main camera back and restarts time before this panel deactivates itself.
		uiManager.MainCamStatus(true);
		Time.timeScale = 1;
		gameObject.SetActive(false);
	}
	
	public void VehicleSettingsClicked()
	{
		uiManager = FindObjectOfType<UIManager>();
		uiManager.controlSettings.SetActive(true);
	}

	public void StoreBtnClicked()
	{
		uiManager = FindObjectOfType<UIManager>();
		uiManager.storeUI.SetActive(true);
	}

	void PopUpShow(GameObject popUpName)
	{
		genPopUpObj = Instantiate(Resources.Load("Store")) as GameObject;
		// worldPositionStays false keeps the prefab's local layout under the new parent.
		genPopUpObj.transform.SetParent(this.gameObject.transform.parent, false);
	}
} 
