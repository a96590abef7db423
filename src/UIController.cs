/*
 * Drives the main menu. Start resets some PlayerPrefs counters, fills in the cash and score texts,
 * finds the LevelSelection and SoundController in the scene and starts menu music. Button handlers
 * play a click sound, report screen events to AdsManager and spawn the store or free-cash popup
 * under this object. Purchases subscribe a handler to AdsManager.OnItemPurchased before requesting
 * the product, and the handler grants cash or unlocks by product id and then unsubscribes itself.
 * Static fields carry the chosen mission mode, level and star count to other code, and Update
 * keeps the cash text and the AdsManager canvas current every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIController : MonoBehaviour {

    /// <summary>
    /// Static, so the value outlives this component and can be read from other scenes;
    /// PressedMissionMode writes it.
    /// </summary>
    public static int SelectedMissionMode=1;
	public static int SelectedLevel=1;
	public static int LevelStar=1;
    public Text totalCash;
	public Text totalScore;
	public TweenPosition[] missionModeAnim;
	LevelSelection levelSelection;
	private SoundController soundController;
	public GameObject storeUI;
    public GameObject freeCash;
	public GameObject moreGames;
	public GameObject MainCanvas;
	/// <summary>
	/// Set from MainCanvas in OnEnable and passed to AdsManager in every Update.
	/// </summary>
	public static GameObject Can;
	public GameObject Vehicle;
	/// <summary>
	/// The last popup from PopUpShow. The store and free-cash buttons spawn only while this is
	/// null, and nothing here resets it, so a new popup appears only once the previous one is
	/// destroyed, which Unity's null comparison reports as null.
	/// </summary>
	private GameObject PopUpObj;

    private void Awake()
    {
		if(AdsManager.Instance) {
			AdsManager.Instance.SetCanvas(gameObject);
		}
    }

    /// <summary>
    /// On the first enable soundController is still null because Start assigns it later, so music
    /// then starts from Start; on later re-enables this plays it.
    /// </summary>
    private void OnEnable()
    {
		if(AdsManager.Instance!= null)
		{
			AdsManager.Instance.SetEvent("MainMenuScreen");
			Can = MainCanvas;
		}

		print("total cash :"+Constants.GetTotalCash());
        if (soundController != null)
        {
            soundController.MenuMusicPlay();
        }
    }

    // Use this for initialization
    void Start () {

        PlayerPrefs.SetInt("VideoPlayCounter", 0);

        UpdateTotalCashUI();
		
   
        levelSelection= FindObjectOfType<LevelSelection>();

        soundController = FindObjectOfType<SoundController>();

        if (soundController!=null)
        {

            soundController.MenuMusicPlay();

        }

        // The flag is cleared before the popup is shown, so each time it is set the remove-ads
        // popup appears once.
        if(BaseUI.show) {
			BaseUI.show = false;
			AdsManager.Instance.ShowRemoveAdsPopUp();
		}
		TotalScoreUIUpdate();
		PlayerPrefs.SetInt("isPlayerDieOnce", 0);
    }



    void OnApplicationQuit()
    {

		// ToBinary packs the DateTime into a long that DateTime.FromBinary can restore; it is
		// stored as a string because PlayerPrefs has no long type.
		PlayerPrefs.SetString("NowDate", System.DateTime.Now.ToBinary().ToString());
    }
	/// <summary>
	/// The handler is subscribed before the purchase request so the result callback is caught, and
	/// the handler removes itself afterwards.
	/// </summary>
	public void CurrencyPack(string val) {
		if(AdsManager.Instance) {
			AdsManager.Instance.OnItemPurchased += Instance_OnItemPurchased;
			AdsManager.Instance.PurchaseProduct(val);

		}
	}

	/// <summary>
	/// Maps a product id to its reward only when _result is true; for example "gp_2" with true adds
	/// 800 cash. A failed purchase or an unknown id grants nothing, but the handler still
	/// unsubscribes.
	/// </summary>
	void Instance_OnItemPurchased(bool _result, string _productID)
	{
		if(AdsManager.Instance) {
			if(_productID=="gp_1" && _result) {
				Constants.AddTotalCash(300);
			}
			else if(_productID=="gp_2"&& _result) {
				Constants.AddTotalCash(800);
			}
			else if(_productID=="gp_3" && _result) {
				Constants.AddTotalCash(1200);
			}

			else if(_productID=="remove_ads"&& _result) {
				PlayerPrefs.SetString("RemoveAds", "true");

			}
			else if(_productID=="heli1"&& _result) {
				PlayerPrefs.SetInt("Vehicle_1", 1);
				// A VehicleSelection must be present in the scene, or this call throws.
				FindObjectOfType<VehicleSelection>().PurchaseActiveVehicle();
			}
			else if(_productID=="heli2"&& _result) {
				PlayerPrefs.SetInt("Vehicle_2", 1);
				FindObjectOfType<VehicleSelection>().PurchaseActiveVehicle();

			}
			else if(_productID=="heli3"&& _result) {
				PlayerPrefs.SetInt("Vehicle_3", 1);
				FindObjectOfType<VehicleSelection>().PurchaseActiveVehicle();
			}
			else if(_productID=="heli4"&& _result) {
				PlayerPrefs.SetInt("Vehicle_4", 1);
				FindObjectOfType<VehicleSelection>().PurchaseActiveVehicle();

			}
			// Unsubscribing means the next CurrencyPack call does not leave two copies of this
			// handler attached, which would grant the reward twice.
			AdsManager.Instance.OnItemPurchased -= Instance_OnItemPurchased;
		}
	}

	public void TotalScoreUIUpdate() {
		totalScore.text = Constants.GetTotalScore().ToString();
	}

	/// <summary>
	/// Stores the mode, slides the mission-mode tweens back with PlayTweenAnim(1), and refreshes
	/// level unlocks; levelSelection is set only in Start, so this must not run before Start.
	/// </summary>
	public void PressedMissionMode(int val)
	{
		SelectedMissionMode= val;
		PlayTweenAnim(1);
		levelSelection.CheckToUpdateLevelsUnlock();
		
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();

        }
		print("SelectedMissionMode "+SelectedMissionMode);

		if(AdsManager.Instance) {
			AdsManager.Instance.HideBanner();
		}

	}


	public void removeads()
	{
		if(AdsManager.Instance) {
			AdsManager.Instance.OnItemPurchased += Instance_OnRemoveAdsPurchased;
			AdsManager.Instance.PurchaseProduct("remove_ads");
		}               
		        
    }
	/// <summary>
	/// Handles only "remove_ads"; any other id is ignored, but the handler is still removed.
	/// </summary>
	void Instance_OnRemoveAdsPurchased(bool _result, string _productID)
	{
		if(_productID=="remove_ads" && _result) {
			PlayerPrefs.SetString("RemoveAds", "true");

		}
		AdsManager.Instance.OnItemPurchased -= Instance_OnRemoveAdsPurchased;
	}
    public void ExitBtnClicked() {
		if(AdsManager.Instance != null) {
			AdsManager.Instance.OnExitScreen();
			AdsManager.Instance.SetEvent("Exit");
		}
        soundController.ButtonSoundPlay();
    }
	public void SettingBtnClicked()
    {
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();

        }

		if(AdsManager.Instance) {
			AdsManager.Instance.OnSettingsScreen();
			AdsManager.Instance.SetEvent("SettingScreen");
		}
	}

	public void DailyBonusBtnClicked()
	{
		if(soundController != null) {
			soundController.ButtonSoundPlay();

		}
	}

	public void MoreGameBtnClicked()
    {
		if(soundController != null) {
			soundController.ButtonSoundPlay();

		}
		moreGames.SetActive(true);
	}
	public void FreeCashBtnClicked()
	{
		if(soundController != null) {
			soundController.ButtonSoundPlay();

		}
		if(PopUpObj == null) {
			PopUpShow(freeCash);
		}
	}
	public void StoreBtnClicked()
    {
		if(soundController != null) {
			soundController.ButtonSoundPlay();

		}
		if(PopUpObj ==null) {
			PopUpShow(storeUI);
		}
		
	}

	/// <summary>
	/// Passing false to SetParent keeps the prefab's own local layout under this canvas.
	/// </summary>
	private void PopUpShow(GameObject popUp) {

		PopUpObj = Instantiate(popUp);
		PopUpObj.transform.SetParent(this.gameObject.transform, false);
	}

    /// <summary>
    /// Passing 1 plays every tween in reverse; any other value plays them forward.
    /// </summary>
    public void PlayTweenAnim(int animMode)
	{
		
		
		for(int idx=0;idx<missionModeAnim.Length;idx++)
		{
			if(animMode==1)
			{
				missionModeAnim[idx].PlayReverse();
			}
			else
			{
				missionModeAnim[idx].PlayForward();
			}

		}
	}


    public void UpdateTotalCashUI()
    {
        totalCash.text = Constants.GetTotalCash().ToString();
    }

	/// <summary>
	/// Polling the cash total each frame shows changes from purchases without anyone calling
	/// UpdateTotalCashUI.
	/// </summary>
	void Update() {
		totalCash.text = Constants.GetTotalCash().ToString();
		if(AdsManager.Instance!=null) {
			AdsManager.Instance.SetCanvas(Can);
		}
	}
	/// <summary>
	/// Opens the store listing built from Application.identifier.
	/// </summary>
	public void Rateus() {
		Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
	}
	public void closemoregames() {
		moreGames.SetActive(false);
	}
	}
