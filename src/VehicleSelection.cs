/*
 * Runs the vehicle picker screen. A shared Counter indexes the vehicle models, stats panels,
 * prices and the per-vehicle PlayerPrefs unlock flags ("Vehicle_" + index, where 1 is unlocked and
 * 0 is locked). Arrow, thumbnail and buy buttons change Counter and then call ShowVehicle, which
 * shows one model, saves the choice and refreshes the lock overlay. Store purchases go through
 * AdsManager, whose callback grants cash or unlocks the bought vehicle. Continue loads the
 * gameplay scene, and Back returns to the main panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class VehicleSelection : MonoBehaviour {

	public GameObject[] vehicleList;
	public GameObject[] vehicleBodyList;
	public Material[] vehicleMaterialList_1;
	public Material[] vehicleMaterialList_2;
	public Material[] vehicleMaterialList_3;
	[HideInInspector]
	public int Counter, ColorCounter;
	SoundController soundController;

	public GameObject loadingPanel;
	public GameObject vehicleSelection_UI;
	public GameObject MsgPopUp;
	public GameObject carsPanel;
	public GameObject mainCam;

	public Text EnergyMsg;
	public GameObject [] vehicle_LowerLockList;
	public GameObject[] ColorBtnList;
	public GameObject[] ColorList;
	public GameObject vehicle_CenterLock;
	public GameObject continueBtn;
	public GameObject buyBtn;
	public Text vehicleBuy_txt;
	public GameObject[] StatsList;
    public int[] PriceVales = { 0, 1, 2, 3 };
    public string[] SKU = { "heli1", "heli2", "heli3", "heli4" };
    public Text goldPrices;
    public GameObject purchasingPopUp;
    public GameObject vehicle;
    public GameObject main;


    void OnEnable()
    {
        // Calls HideBanner one second after enabling and then every three seconds, on top of the
        // immediate hide below.
        InvokeRepeating("HideBanner", 1f, 3f);     
        if (AdsManager.Instance != null)
        {
            AdsManager.Instance.HideBanner();
            AdsManager.Instance.SetEvent(Events.VehicleSelectionScreen.ToString());
        }

        // Tells UIController which panel is current; BackBtnClicked switches it back to main.
        UIController.Can = vehicle;

    }
    void HideBanner()
    {
        if (AdsManager.Instance != null)
        {
            AdsManager.Instance.HideBanner();
        }
    }
    void Awake()
	{
		// Runs before Start seeds the unlock flags, so on a first run the lock check reads missing
		// keys as 0; Start's CenterLock corrects this after seeding.
		ShowVehicle ();
        soundController = FindObjectOfType<SoundController>();
	}

	void Start()
	{
		SetPriceText ();
		InitVehicleLock ();
		VehicleLowerLocksEnable ();
        CenterLock();
	}

    
    void SetPriceText()
    {
        
            // For example, Counter 2 with the default values gives "2.99$".
            vehicleBuy_txt.text =  PriceVales[Counter]+".99$";
        
    }

    public void ShowVehicle()
	{		
		
		
		for(int i = 0; i < vehicleList.Length; i++)
		{
			vehicleList [i].SetActive (false);
		}
		
		vehicleList [Counter].SetActive (true);

        //--- save player selection data
        SetSelectedVehicle(Counter);
		//-------------------------------------
		StatsShow ();
        CenterLock();
    }

	void InitVehicleLock()
	{
		// Seeds the flags only on a first run, detected by the missing "Vehicle_0" key: vehicle 0
		// is unlocked and the rest are locked, one flag per lower-lock icon.
		if (!PlayerPrefs.HasKey ("Vehicle_0")) 
		{
			for(int i=0; i<vehicle_LowerLockList.Length;i++)
			{
				if(i==0)
				{
					PlayerPrefs.SetInt("Vehicle_"+i,1);
				}
				else
				{
					PlayerPrefs.SetInt("Vehicle_"+i,0);
				}
			}
		}
	}

	void VehicleLowerLocksEnable()
	{
		for(int i=0; i<vehicle_LowerLockList.Length;i++)
		{
			if(PlayerPrefs.GetInt("Vehicle_"+i) == 0)
			{
				vehicle_LowerLockList[i].SetActive(true);
			}
			else
			{
				vehicle_LowerLockList[i].SetActive(false);
			}
		}

	}
    

	public void PurchaseActiveVehicle()
	{
		// Unlocks whichever vehicle is currently shown, then refreshes both lock displays.
		PlayerPrefs.SetInt ("Vehicle_"+Counter,1);
		CenterLock ();
		VehicleLowerLocksEnable ();
	}

	void CenterLock()
	{
		// A locked vehicle shows the lock and the buy button and disables Continue, so gameplay
		// can start only with an unlocked vehicle.
		if (PlayerPrefs.GetInt ("Vehicle_" + Counter) == 0) 
		{
			vehicle_CenterLock.SetActive(true);
			buyBtn.SetActive(true);
			continueBtn.GetComponent<Button>().interactable = false;
		} 
		else 
		{
			vehicle_CenterLock.SetActive(false);
			buyBtn.SetActive(false);
			continueBtn.GetComponent<Button>().interactable = true;
		}
        SetPriceText();
    }


	void StatsShow()
	{
		for (int i=0; i<StatsList.Length; i++) 
		{
			StatsList[i].SetActive(false);
		}
		StatsList [Counter].SetActive (true);
	}

	void Update()
	{
        // Re-checked every frame so the overlay, buy button and Continue follow unlock flags
        // changed elsewhere, such as by the purchase callback.
        CenterLock();
    }

	public void vehicleBuyBtnClicked()
	{
        if (AdsManager.Instance)
        {
            // Subscribes before requesting the purchase so the result is caught; the handler
            // unsubscribes itself.
            AdsManager.Instance.OnItemPurchased += Instance_OnItemPurchased;
             // The product id comes from Counter, so Counter 2 requests "heli2".
             AdsManager.Instance.PurchaseProduct("heli" + Counter);
        }

    }

    void Instance_OnItemPurchased(bool _result, string _productID)
    {
        if (AdsManager.Instance)
        {
            // Each branch runs only on a successful result; a failure or an unknown id falls
            // through to the unsubscribe.
            if (_productID == "gp_1" && _result)
            {
                Constants.AddTotalCash(300);
                AdsManager.Instance.SetEvent(Events.GoldPack1Purchased.ToString());
            }
            else if (_productID == "gp_2" && _result)
            {
                Constants.AddTotalCash(800);
                AdsManager.Instance.SetEvent(Events.GoldPack2Purchased.ToString());
            }
            else if (_productID == "gp_3" && _result)
            {
                Constants.AddTotalCash(1200);
                AdsManager.Instance.SetEvent(Events.GoldPack3Purchased.ToString());
            }
            else if (_productID == "remove_ads" && _result)
            {
                PlayerPrefs.SetString("RemoveAds", "true");
                AdsManager.Instance.SetEvent(Events.RemoveAdsPurchased.ToString());
            }
            else if (_productID == "heli1" && _result)
            {
                PlayerPrefs.SetInt("Vehicle_1", 1);
                // Also sets the flag for the current Counter through PurchaseActiveVehicle and
                // refreshes the lock icons.
                FindObjectOfType<VehicleSelection>().PurchaseActiveVehicle();
                AdsManager.Instance.SetEvent(Events.Heli1Purchased.ToString());
            }
            else if (_productID == "heli2" && _result)
            {
                PlayerPrefs.SetInt("Vehicle_2", 1);
                FindObjectOfType<VehicleSelection>().PurchaseActiveVehicle();
                AdsManager.Instance.SetEvent(Events.Heli2Purchased.ToString());
            }
            else if (_productID == "heli3" && _result)
            {
                PlayerPrefs.SetInt("Vehicle_3", 1);
                FindObjectOfType<VehicleSelection>().PurchaseActiveVehicle();
                AdsManager.Instance.SetEvent(Events.Heli3Purchased.ToString());
            }
            else if (_productID == "heli4" && _result)
            {
                PlayerPrefs.SetInt("Vehicle_4", 1);
                FindObjectOfType<VehicleSelection>().PurchaseActiveVehicle();
                AdsManager.Instance.SetEvent(Events.Heli4Purchased.ToString());
            }
            // Unsubscribes after the first callback, whatever its result, so each buy click
            // handles one result.
            AdsManager.Instance.OnItemPurchased -= Instance_OnItemPurchased;
        }
    }

    public void vehicleBuyBtnClicked(int index)
	{
		Counter = index;
		// Both branches show the chosen vehicle; for an unlocked one, DirectVehicleShow also plays
		// the button sound, and ShowVehicle runs twice.
		if (PlayerPrefs.GetInt ("Vehicle_" + index) == 1) 
		{
			DirectVehicleShow(index);
			ShowVehicle ();
		}
		else 
		{
			ShowVehicle();
		}
	}

	public void ArrowBtnClicked (string arrowName)
	{
		
		if(arrowName.Equals("Left"))
		{	
			// Wraps around: with four vehicles, Left at 0 sets 4 and then decrements to 3, and
			// Right at 3 sets -1 and then increments to 0.
			if(Counter == 0)
			{
				Counter = vehicleList.Length;
			}
			Counter--;
			ShowVehicle();
		}
		else
		{
			if(Counter == vehicleList.Length-1)
			{
				Counter = -1;
			}
			Counter++;
			ShowVehicle();
		}
		if(soundController != null)
		{
			soundController.ButtonSoundPlay();
		}
		
	}
	public void ColorClicked(int index)
	{
		if(soundController != null)
		{
			soundController.ButtonSoundPlay();
		}
		// The color index is saved for every vehicle, but only Counter values 0 to 2 have material
		// lists applied here.
		SetSelectedVehicleColor (index);
		if (Counter == 0) {
			vehicleBodyList [Counter].GetComponent<MeshRenderer> ().material = vehicleMaterialList_1 [index];
		} else if (Counter == 1) {
			vehicleBodyList [Counter].GetComponent<MeshRenderer> ().material = vehicleMaterialList_2 [index];
		} else if (Counter == 2) {
			vehicleBodyList [Counter].GetComponent<MeshRenderer> ().material = vehicleMaterialList_3 [index];
		}
	}
	public void DirectVehicleShow(int index)
	{
		Counter = index;
		ShowVehicle ();
		if(soundController != null)
		{
			soundController.ButtonSoundPlay();
		}
	}
	public void ContinueBtnClicked()
	{
		if(soundController != null)
		{
			soundController.ButtonSoundPlay();
		}

        
        //--- show the loading panel
        loadingPanel.SetActive(true);
		vehicleSelection_UI.SetActive (false);
		// The selected vehicle and color are already in PlayerPrefs when the next scene loads.
		SceneManager.LoadScene("GamePlay");
	}

	public void BackBtnPopUp()
	{
		if(soundController != null)
		{
			soundController.ButtonSoundPlay();
		}
		MsgPopUp.SetActive (false);
		carsPanel.SetActive (true);
	}

	public void BackBtnClicked()
	{
		if(soundController != null)
		{
			soundController.ButtonSoundPlay();
		}
        UIController.Can = main;
		vehicleSelection_UI.SetActive (false);
		mainCam.SetActive (true);
        // Refreshes the cash display, which purchases on this screen may have changed.
        FindObjectOfType<UIController>().UpdateTotalCashUI();
    }

	public void UnlimitedEnergyClicked()
	{
		if(soundController != null)
		{
			soundController.ButtonSoundPlay();
		}
		
	}

	public void SetSelectedVehicle(int index)
	{
		PlayerPrefs.SetInt("SelectedVehicle",index);
	}
	
	public void SetSelectedVehicleColor(int index)
	{
		PlayerPrefs.SetInt("SelectedVehicleColor", index);
	}
	
}
